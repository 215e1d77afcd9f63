using System.Linq;
using System.Windows.Forms;

namespace eFaturaPortal
{
    /// <summary>
    /// User login: the user name and password are checked against the USER table of the hotel
    /// database; a wrong login is reported and asked again; when the login closes with İptal, FMain ends the program.
    /// </summary>
    public class FLogin : Form
    {
        public TextBox txtKullaniciAdi = new TextBox();
        public TextBox txtParola = new TextBox();
        Button btnTamam = new Button();
        Button btnIptal = new Button();

        public FLogin()
        {
            Label lblKullanici = new Label() { Text = "Kullanıcı Adı :", AutoSize = true };
            Label lblParola = new Label() { Text = "Parola :", AutoSize = true };
            txtParola.UseSystemPasswordChar = true;
            btnTamam.Text = "Tamam";
            btnIptal.Text = "İptal";
            btnIptal.DialogResult = DialogResult.Cancel;

            lblKullanici.SetBounds(12, 15, 90, 13);
            txtKullaniciAdi.SetBounds(105, 12, 170, 20);
            lblParola.SetBounds(12, 41, 90, 13);
            txtParola.SetBounds(105, 38, 170, 20);
            btnTamam.SetBounds(119, 72, 75, 23);
            btnIptal.SetBounds(200, 72, 75, 23);

            Text = "Kullanıcı Girişi";
            ClientSize = new System.Drawing.Size(290, 107);
            Controls.AddRange(new Control[] { lblKullanici, txtKullaniciAdi, lblParola, txtParola, btnTamam, btnIptal });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            AcceptButton = btnTamam;
            CancelButton = btnIptal;
            btnTamam.Click += btnTamam_Click;
        }

        private void btnTamam_Click(object sender, System.EventArgs e)
        {
            using (DBs db = new DBs())
            {
                db.Database.Connection.ConnectionString = Utils.OtelConStr;
                if (db.USER.Any(x => x.USERNAME == txtKullaniciAdi.Text && x.PASSWORD == txtParola.Text))
                {
                    // Tamam has no DialogResult of its own: Mono would return it before the click is handled and close the form on a wrong login too.
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
            MessageBox.Show("Kullanıcı adı ya da parola hatalı.", "Giriş");
            txtParola.Clear();
            txtParola.Focus();
        }
    }
}
