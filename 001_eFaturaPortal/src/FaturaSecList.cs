/*
 * Modal list of incoming invoices. Its caller fills bs and reads the DialogResult: Tamam returns
 * OK, İptal returns Cancel, and Enter and Esc press them.
 */
using System.Windows.Forms;

namespace eFaturaPortal
{
    /// <summary>
    /// The list of incoming invoices to import; Tamam imports every one in the list.
    /// </summary>
    public class FaturaSecList : Form
    {
        public BindingSource bs = new BindingSource();
        DataGridView grid = new DataGridView();

        public FaturaSecList()
        {
            // There is no per-row choice; OK stands for the whole bound list.
            Button btnTamam = new Button() { Text = "Tamam", DialogResult = DialogResult.OK };
            Button btnIptal = new Button() { Text = "İptal", DialogResult = DialogResult.Cancel };
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            // AutoGenerateColumns keeps its default here, so the columns and headers come from the
            // bound rows' property names.
            grid.DataSource = bs;

            grid.SetBounds(12, 12, 776, 390);
            btnTamam.SetBounds(632, 412, 75, 23);
            btnIptal.SetBounds(713, 412, 75, 23);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnTamam.Anchor = btnIptal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Text = "Gelen Faturalar";
            ClientSize = new System.Drawing.Size(800, 447);
            Controls.AddRange(new Control[] { grid, btnTamam, btnIptal });
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = btnTamam;
            CancelButton = btnIptal;
        }
    }
}
