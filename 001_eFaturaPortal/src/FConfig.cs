/*
 * Edits the values of the CONFIG rows whose PROGNAME is "eFaturaPortal". On Load the form's own
 * context is pointed at Utils.OtelConStr, those rows are loaded sorted by KEYNAME, and the grid is
 * bound to the context's local cache. Edits in the Değer column therefore change tracked entities,
 * and Kaydet saves them through that same context, which lives as long as the form and is disposed
 * with it.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;

namespace eFaturaPortal
{
    /// <summary>
    /// Edits this program's CONFIG rows (the keys of Utils.ReadExeIni/SaveExeIni); Kaydet writes
    /// the changes to the hotel database.
    /// </summary>
    public class FConfig : Form
    {
        DBs db = new DBs();
        DataGridView grid = new DataGridView();

        public FConfig()
        {
            Button btnKaydet = new Button() { Text = "Kaydet", DialogResult = DialogResult.OK };
            Button btnIptal = new Button() { Text = "Vazgeç", DialogResult = DialogResult.Cancel };
            grid.AutoGenerateColumns = false;
            // Rows can be neither added nor deleted; only the existing values can change.
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "SECTIONSTR", HeaderText = "Bölüm", ReadOnly = true, Width = 90 });
            grid.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "KEYNAME", HeaderText = "Anahtar", ReadOnly = true, Width = 180 });
            grid.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "VALUESTR", HeaderText = "Değer", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });

            grid.SetBounds(12, 12, 536, 300);
            btnKaydet.SetBounds(392, 322, 75, 23);
            btnIptal.SetBounds(473, 322, 75, 23);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnKaydet.Anchor = btnIptal.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // EndEdit first pushes a cell still being edited into its entity; otherwise the last
            // typed value would be left out of SaveChanges.
            btnKaydet.Click += (s, e) => { grid.EndEdit(); db.SaveChanges(); };

            Text = "Ayarlar";
            ClientSize = new System.Drawing.Size(560, 357);
            Controls.AddRange(new Control[] { grid, btnKaydet, btnIptal });
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = btnIptal;
            Load += FConfig_Load;
            Disposed += (s, e) => db.Dispose();
        }

        void FConfig_Load(object sender, EventArgs e)
        {
            // The connection string must be set before the first query, which is the Load call
            // below.
            db.Database.Connection.ConnectionString = Utils.OtelConStr;
            db.CONFIG.Where(x => x.PROGNAME == "eFaturaPortal").OrderBy(x => x.KEYNAME).Load();
            // Local.ToBindingList keeps grid edits and the context's tracked entities in step.
            grid.DataSource = db.CONFIG.Local.ToBindingList();
        }
    }
}
