/*
 * Fixed-size About dialog showing Application.ProductName in bold 12-point type and "Sürüm "
 * followed by Application.ProductVersion. It has a single Tamam button that closes it with OK, and
 * Enter also presses Tamam because it is the AcceptButton.
 */
using System.Windows.Forms;

namespace eFaturaPortal
{
    /// <summary>
    /// The product name and version.
    /// </summary>
    public class FHakkinda : Form
    {
        public FHakkinda()
        {
            Label lblUrun = new Label() { Text = Application.ProductName, AutoSize = true };
            Label lblSurum = new Label() { Text = "Sürüm " + Application.ProductVersion, AutoSize = true };
            Button btnTamam = new Button() { Text = "Tamam", DialogResult = DialogResult.OK };
            // Takes the label's default font family and only changes the size and style.
            lblUrun.Font = new System.Drawing.Font(lblUrun.Font.FontFamily, 12, System.Drawing.FontStyle.Bold);

            lblUrun.SetBounds(12, 15, 280, 20);
            lblSurum.SetBounds(12, 45, 280, 13);
            btnTamam.SetBounds(217, 72, 75, 23);

            Text = "Hakkında";
            ClientSize = new System.Drawing.Size(304, 107);
            Controls.AddRange(new Control[] { lblUrun, lblSurum, btnTamam });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            AcceptButton = btnTamam;
        }
    }
}
