/*
 * Keeps an in-memory copy of the registered firms and shows a filtered view of it.
 * TalyadanGuncelle replaces the copy with a fresh read through a short-lived context, then
 * Filtrele rebuilds the grid's list from it. Typing in the search box only filters again and never
 * queries the database. The first load runs on timer1's first tick, and nothing in this class
 * starts the timer.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;

namespace eFaturaPortal
{
    /// <summary>
    /// The list of registered e-invoice firms in the hotel database (EFATURA_FIRMA), searched by
    /// title or tax number. FMain creates it once and keeps it; closing only hides it.
    /// </summary>
    public class FKayitliFirmalar : TekrarAcilanForm
    {
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so its handler can safely touch the grid
        /// and labels.
        /// </summary>
        public Timer timer1 = new Timer();
        TextBox txtAra = new TextBox();
        Label lblSayi = new Label() { AutoSize = true };
        DataGridView grid = new DataGridView();
        BindingSource bs = new BindingSource();
        List<EFATURA_FIRMA> firmalar = new List<EFATURA_FIRMA>();

        public FKayitliFirmalar()
        {
            Label lblAra = new Label() { Text = "Ara :", AutoSize = true };
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AutoGenerateColumns = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "VDNO", HeaderText = "Vergi No", Width = 100 });
            grid.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "UNVANI", HeaderText = "Ünvanı", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "KODU", HeaderText = "Etiket", Width = 170 });
            grid.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "TIPI", HeaderText = "Tipi", Width = 60 });
            grid.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "KAYITTARIHI", HeaderText = "Kayıt Tarihi", Width = 90 });
            grid.DataSource = bs;

            lblAra.SetBounds(12, 15, 35, 13);
            txtAra.SetBounds(50, 12, 300, 20);
            lblSayi.SetBounds(360, 15, 300, 13);
            grid.SetBounds(12, 40, 736, 410);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtAra.TextChanged += (s, e) => Filtrele();
            timer1.Tick += timer1_Tick;

            Text = "Kayıtlı Firmalar";
            ClientSize = new System.Drawing.Size(760, 462);
            Controls.AddRange(new Control[] { lblAra, txtAra, lblSayi, grid });
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Reads the list from the database again; when Mesaj is true it also says how many firms were read.
        /// </summary>
        public void TalyadanGuncelle(bool Mesaj)
        {
            using (var db = new DBs())
            {
                db.Database.Connection.ConnectionString = Utils.OtelConStr;
                // The rows are read untracked, and the context is disposed when the using block
                // ends, so firmalar holds plain objects that only a later call to this method
                // refreshes.
                firmalar = db.EFATURA_FIRMA.AsNoTracking().OrderBy(x => x.UNVANI).ToList();
            }
            // Filtering again applies the current search text to the newly read list.
            Filtrele();
            if (Mesaj)
                MessageBox.Show(firmalar.Count.ToString() + " kayıtlı firma listelendi.", "Kayıtlı Firmalar");
        }

        void Filtrele()
        {
            // The search text is trimmed and upper-cased; an empty text matches every firm.
            string ara = txtAra.Text.Trim().ToUpper();
            // UNVANI is matched upper-cased but VDNO as stored; for example, "ab" becomes "AB" and
            // matches the title "Abc Otel", while a tax number must contain the typed digits.
            bs.DataSource = firmalar.Where(x => ara == "" || Utils.ToSafeString(x.UNVANI).ToUpper().Contains(ara)
                                                          || Utils.ToSafeString(x.VDNO).Contains(ara)).ToList();
            // The label shows the total and the matching count; for example, 120 firms read with 7
            // matching gives "Toplam 120 firma, 7 gösteriliyor."
            lblSayi.Text = "Toplam " + firmalar.Count.ToString() + " firma, " + bs.Count.ToString() + " gösteriliyor.";
        }

        // Loads the list once at start-up.
        void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is disabled before loading, so the silent load runs once per enabling.
            timer1.Enabled = false;
            TalyadanGuncelle(false);
        }
    }
}
