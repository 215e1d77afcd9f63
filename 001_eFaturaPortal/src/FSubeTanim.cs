/*
 * Edits branch rows in a grid and saves them. Alanlar supplies the columns: each pair gives the
 * bound property name and its header, so a column fills only if the branch type has a property of
 * that name. On Load, Utils.isEtsV4 picks either the main form's etsDb or its etsV3 context. That
 * context's SUBELER rows are loaded into its local cache and bound to the grid, and the context is
 * kept in db so Kaydet writes the edits through it.
 */
using System;
using System.Data.Entity;
using System.Windows.Forms;

namespace eFaturaPortal
{
    /// <summary>
    /// Edits the e-invoice details of the branches in the accounting database (v4: SUBELER, v3: the
    /// ETSv3 branches). Every field that CreateXML checks and reads is entered here; Kaydet writes them.
    /// </summary>
    public class FSubeTanim : Form
    {
        /// <summary>
        /// Null until Load runs; then it holds whichever context the branches came from.
        /// </summary>
        DbContext db;
        DataGridView grid = new DataGridView();

        static readonly string[,] Alanlar = {
            { "SUBEADI", "Şube Adı" }, { "SUBEVDNO", "Vergi No" }, { "SUBEVD", "Vergi Dairesi" },
            { "YAZUNVANI", "Ünvanı" }, { "ADRES1", "Adres" }, { "IL", "İl" }, { "ILCE", "İlçe" },
            { "TEL", "Telefon" }, { "FAX", "Faks" }, { "EMAIL", "E-Posta" }, { "WEB", "Web" },
            { "MERSISNO", "Mersis No" }, { "TSICILNO", "Ticaret Sicil No" }, { "SUBEADRES", "Şube Adresi" },
            { "SUBEIL", "Şube İli" }, { "SUBEILCE", "Şube İlçesi" }, { "SUBETEL", "Şube Telefonu" },
            { "SUBEFAX", "Şube Faksı" } };

        public FSubeTanim()
        {
            Button btnKaydet = new Button() { Text = "Kaydet", DialogResult = DialogResult.OK };
            Button btnIptal = new Button() { Text = "Vazgeç", DialogResult = DialogResult.Cancel };
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            // One text column for each of the 18 Alanlar pairs; SUBEID has no column.
            for (int i = 0; i < Alanlar.GetLength(0); i++)
                grid.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = Alanlar[i, 0], HeaderText = Alanlar[i, 1] });

            grid.SetBounds(12, 12, 856, 300);
            btnKaydet.SetBounds(712, 322, 75, 23);
            btnIptal.SetBounds(793, 322, 75, 23);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnKaydet.Anchor = btnIptal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // EndEdit pushes a pending cell edit into its entity before SaveChanges.
            btnKaydet.Click += (s, e) => { grid.EndEdit(); db.SaveChanges(); };

            Text = "Şube Tanımları";
            ClientSize = new System.Drawing.Size(880, 357);
            Controls.AddRange(new Control[] { grid, btnKaydet, btnIptal });
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = btnIptal;
            Load += FSubeTanim_Load;
            // The null check covers a form that is disposed before Load ever ran.
            Disposed += (s, e) => { if (db != null) db.Dispose(); };
        }

        void FSubeTanim_Load(object sender, EventArgs e)
        {
            // The two branches repeat the same steps because each context's SUBELER holds a
            // different row type.
            if (Utils.isEtsV4())
            {
                var ets = Utils.FMainForm.etsDb;
                // Loading fills Local, which would otherwise hold only rows already tracked.
                ets.SUBELER.Load();
                grid.DataSource = ets.SUBELER.Local.ToBindingList();
                db = ets;
            }
            else
            {
                var ets = Utils.FMainForm.etsV3;
                ets.SUBELER.Load();
                grid.DataSource = ets.SUBELER.Local.ToBindingList();
                db = ets;
            }
        }
    }
}
