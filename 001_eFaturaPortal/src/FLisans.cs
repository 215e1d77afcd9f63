/*
 * Reads the card's certificate serial when the dialog is first shown and reports it together with
 * the licence state. An empty serial is shown as "Kart okunamadı" with "Lisans yok" and is not
 * passed to Utils.LicenceCheck. Otherwise LicenceCheck decides the state, and any exception it
 * throws goes into the status label instead of escaping.
 */
using System;
using System.Windows.Forms;
using xmlsig.samples.attributes;

namespace eFaturaPortal
{
    /// <summary>
    /// Shows the certificate serial number of the inserted card and the answer Utils.LicenceCheck
    /// gives for that serial.
    /// </summary>
    public class FLisans : Form
    {
        Label lblSeri = new Label() { AutoSize = true };
        Label lblDurum = new Label() { AutoSize = true };

        public FLisans()
        {
            Label lblSeriBaslik = new Label() { Text = "Kart Seri No :", AutoSize = true };
            Label lblDurumBaslik = new Label() { Text = "Lisans Durumu :", AutoSize = true };
            Button btnKapat = new Button() { Text = "Kapat", DialogResult = DialogResult.Cancel };

            lblSeriBaslik.SetBounds(12, 15, 100, 13);
            lblSeri.SetBounds(115, 15, 300, 13);
            lblDurumBaslik.SetBounds(12, 41, 100, 13);
            lblDurum.SetBounds(115, 41, 300, 13);
            btnKapat.SetBounds(340, 72, 75, 23);

            Text = "Lisans Bilgileri";
            ClientSize = new System.Drawing.Size(430, 107);
            Controls.AddRange(new Control[] { lblSeriBaslik, lblSeri, lblDurumBaslik, lblDurum, btnKapat });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            // Esc closes the dialog through Kapat.
            CancelButton = btnKapat;
            Shown += FLisans_Shown;
        }

        void FLisans_Shown(object sender, EventArgs e)
        {
            lblSeri.Text = "Okunuyor...";
            // Lets "Okunuyor..." paint before the card read below blocks the UI thread.
            Application.DoEvents();
            string seri = new SignedInfoEnveloped().readCertificate();
            lblSeri.Text = seri == "" ? "Kart okunamadı" : seri;
            if (seri == "")
                lblDurum.Text = "Lisans yok";
            else
            {
                try
                {
                    lblDurum.Text = Utils.LicenceCheck(seri) ? "Lisanslı" : "Lisans yok";
                }
                catch (Exception ex)
                {
                    lblDurum.Text = "Lisans denetlenemedi: " + ex.Message;
                }
            }
        }
    }
}
