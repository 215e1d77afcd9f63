// Stands in for the COM OLE DB Data Link dialog (MSDASC.DataLinks): server (an SQLite file), database, user, password.
using System.Data.Common;
using System.Windows.Forms;

namespace MSDASC
{
    public class DataLinks
    {
        /// <summary>
        /// Edits the ConnectionString of the ADODB.Connection passed in. OK writes an OLE DB style
        /// string back and returns true; Cancel leaves it unchanged and returns false.
        /// </summary>
        public bool PromptEdit(ref object pADOConnection)
        {
            ADODB.Connection cnn = (ADODB.Connection)pADOConnection;
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder();
            csb.ConnectionString = cnn.ConnectionString ?? "";

            Form form = new Form();
            TextBox txtSunucu = Alan(form, "Sunucu (SQLite dosyası) :", Oku(csb, "data source"), 12);
            TextBox txtVeritabani = Alan(form, "Veritabanı :", Oku(csb, "initial catalog"), 38);
            TextBox txtKullanici = Alan(form, "Kullanıcı Adı :", Oku(csb, "user id"), 64);
            TextBox txtParola = Alan(form, "Parola :", Oku(csb, "password"), 90);
            txtParola.UseSystemPasswordChar = true;
            txtSunucu.Width -= 30;
            Button btnGozat = new Button() { Text = "..." };
            Button btnTamam = new Button() { Text = "Tamam", DialogResult = DialogResult.OK };
            Button btnIptal = new Button() { Text = "İptal", DialogResult = DialogResult.Cancel };
            btnGozat.SetBounds(385, 11, 25, 22);
            btnTamam.SetBounds(254, 124, 75, 23);
            btnIptal.SetBounds(335, 124, 75, 23);
            btnGozat.Click += (s, e) =>
            {
                using (OpenFileDialog od = new OpenFileDialog() { CheckFileExists = false, FileName = txtSunucu.Text,
                                                                  Filter = "SQLite (*.db;*.sqlite)|*.db;*.sqlite|Tüm Dosyalar (*.*)|*.*" })
                {
                    if (od.ShowDialog() == DialogResult.OK) txtSunucu.Text = od.FileName;
                }
            };

            form.Text = "Veri Bağlantısı Özellikleri";
            form.ClientSize = new System.Drawing.Size(424, 159);
            form.Controls.AddRange(new Control[] { btnGozat, btnTamam, btnIptal });
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = btnTamam;
            form.CancelButton = btnIptal;

            using (form)
            {
                if (form.ShowDialog() != DialogResult.OK) return false;
                DbConnectionStringBuilder sonuc = new DbConnectionStringBuilder();
                // In this stub the provider is always SQLOLEDB.1 and the server box holds a file
                // path chosen by browsing; the real Data Link dialog lets the user pick an OLE DB
                // provider on its Provider tab and name a server.
                sonuc["Provider"] = "SQLOLEDB.1";
                sonuc["Persist Security Info"] = "True";
                sonuc["User ID"] = txtKullanici.Text;
                sonuc["Password"] = txtParola.Text;
                sonuc["Initial Catalog"] = txtVeritabani.Text;
                sonuc["Data Source"] = txtSunucu.Text;
                cnn.ConnectionString = sonuc.ConnectionString;
                return true;
            }
        }

        static string Oku(DbConnectionStringBuilder csb, string key)
        {
            object value;
            return csb.TryGetValue(key, out value) ? (value ?? "").ToString() : "";
        }

        static TextBox Alan(Form form, string etiket, string deger, int y)
        {
            Label label = new Label() { Text = etiket, AutoSize = true };
            TextBox textBox = new TextBox() { Text = deger };
            label.SetBounds(12, y + 3, 150, 13);
            textBox.SetBounds(165, y, 245, 20);
            form.Controls.Add(label);
            form.Controls.Add(textBox);
            return textBox;
        }
    }
}
