/*
 * Handles the main ribbon form's menu and grid events. Some menu items open modal dialogs for
 * branches, units, currencies and the license. One item loads a company list from an XML file into
 * a SQL Server table, going through a staging table first. Another clears e-invoice numbers on the
 * selected grid rows in one of two databases, chosen by the sign of each row's id. Branch and
 * tab-page changes re-run the filter buttons, and `PC.Tag` carries a refresh-pending flag between
 * those handlers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.Entity;

using System.Data.SqlClient;
using System.Data.OleDb;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace eFaturaPortal
{
    public partial class FMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {

        /// <summary>
        /// Asks for a code, then copies every row of every table in a chosen XML file into a new
        /// timestamped staging table. Only after all rows are staged does it replace the contents
        /// of TALYASETUP..EFATURA_FIRMA in one batch. It returns silently on a cancelled prompt, a
        /// wrong code or a cancelled file dialog.
        /// </summary>
        private void mnuSysFirma_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string s = "";
            if (Utils.InputBox("Bağlantı Şifresi", "Lütfen aktarım için güvenlik şifresini girin.", ref s) != DialogResult.OK) return;
            if (s != "<ACCESS_CODE>") return;

            if (OD.ShowDialog() != DialogResult.OK) return;
            string dosya = OD.FileName;
            SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["SysFirma"].ConnectionString);

            System.Data.DataSet set = new System.Data.DataSet();
            // InferSchema builds the tables from the XML itself, so each row must carry
            // Identifier, Title, FirstCreationTime, Type and Alias or the indexers below throw.
            set.ReadXml(dosya, System.Data.XmlReadMode.InferSchema);
            // The time suffix keeps repeated runs apart: at 14:05:09 the name is
            // EFATURA_FIRMA_TMP14_05_09.
            string tabloadi = "EFATURA_FIRMA_TMP" + DateTime.Now.ToString("HH_mm_ss");
            // SELECT TOP 0 INTO creates an empty table with the same columns as the target without
            // copying any rows.
            SqlCommand cmd = new SqlCommand("select top 0 * into " + tabloadi + " from TALYASETUP..EFATURA_FIRMA", conn);
            conn.Open();
            cmd.ExecuteNonQuery();
            foreach (System.Data.DataTable tbl in set.Tables)
            {
                // t is the row total used only in the progress text. With 95 rows, progress is
                // shown at rows 30, 60 and 90.
                int t = tbl.AsEnumerable().Count(), i = 0;
                foreach (System.Data.DataRow satir in tbl.AsEnumerable())
                {
                    string vdNo = satir["Identifier"].ToString();
                    i++;
                    if ((i % 30) == 0)
                        Bilgiver("Toplam : " + i + "/" + t + " " + satir["Title"].ToString() + " aktarılıyor...");

                    cmd = new SqlCommand(@"     INSERT INTO " + tabloadi + @" (VDNO,UNVANI,KAYITTARIHI,TIPI,KODU ) VALUES
                                (@VDNO, @UNVANI, @KAYITTARIHI,
                                 @TIPI, @KODU)", conn);
                    cmd.Parameters.AddWithValue("@VDNO", vdNo);
                    cmd.Parameters.AddWithValue("@UNVANI", satir["Title"].ToString());
                    // The text is left-padded with spaces to 10 characters and parsed in the
                    // current culture. It is then re-sent as a month-first string, so the column
                    // receives text rather than a DateTime.
                    cmd.Parameters.AddWithValue("@KAYITTARIHI", Convert.ToDateTime(satir["FirstCreationTime"].ToString().PadLeft(10)).ToString("MM.dd.yyyy"));
                    cmd.Parameters.AddWithValue("@TIPI", satir["Type"].ToString());
                    cmd.Parameters.AddWithValue("@KODU", satir["Alias"].ToString());
                    cmd.ExecuteNonQuery();
                }
            }
            // Truncate, insert and drop run as one batch after staging finishes, so a failure
            // while reading the XML leaves the live table untouched, only an orphan staging table.
            cmd = new SqlCommand(@"truncate table TALYASETUP..EFATURA_FIRMA
                                       insert into TALYASETUP..EFATURA_FIRMA(VDNO,UNVANI,KAYITTARIHI,TIPI,KODU)  
                                       select VDNO,UNVANI,KAYITTARIHI,TIPI,KODU from " + tabloadi + @"
                                       drop table " + tabloadi, conn);
            cmd.ExecuteNonQuery();
            conn.Close();
            Bilgiver("İşlem tamamlandı!");
            MessageBox.Show("İşlem Tamamlandı.");
        }

        private void mnuSubeler_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FSubeTanim frm = new FSubeTanim())
            {
                frm.ShowDialog();
            }
        }

        private void gridView1_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
        }

        private void repositoryItemHyperLinkEdit1_DoubleClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Works only on the first tab. A positive FATID is a row from `db` (VW_EFATURA); zero or
        /// negative is a row from `etsDb` (WV_EFATURA_ALIS). The id's absolute value is the key in
        /// both cases.
        /// </summary>
        private void mnuEFaturaNoSil_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (TabG.SelectedTabPageIndex == 0)
            {
                if (MessageBox.Show("E-Fatura numarasını silmek istediğinizden emin misiniz?", "Onay", MessageBoxButtons.YesNo) ==
                        System.Windows.Forms.DialogResult.Yes)
                {
                    int[] rows = gridView1.GetSelectedRows();

                    for (int i = 0; i < rows.Length; i++)
                    {
                        int row = rows[i];
                        
                        int id = (int)gridView1.GetRowCellValue(row, colFATID);
                        if (id > 0)
                        {
                            int fatId = Math.Abs((int)gridView1.GetRowCellValue(row, colFATID));
                            VW_EFATURA fatura = db.VW_EFATURA.FirstOrDefault(x => x.FATID == fatId);
                            Bilgiver(fatura.EFATNO + " numaralı faturanın numarası kaldırılıyor...");
                            db.Database.ExecuteSqlCommand("UPDATE VW_EFATURA SET EFATNO = '' WHERE FATID = 0" + fatura.FATID);
                            // Clears the number on the loaded entity too, so it matches the SQL
                            // update without a reload.
                            fatura.EFATNO = "";
                        }
                        else
                        {
                            // For a row id of -42 the purchase view is searched for FATID 42.
                            int fatId = Math.Abs((int)gridView1.GetRowCellValue(row, colFATID));
                            WV_EFATURA_ALIS fatura = etsDb.WV_EFATURA_ALIS.FirstOrDefault(x => x.FATID == fatId);
                            Bilgiver(fatura.EFATNO + " numaralı faturanın numarası kaldırılıyor...");

                            etsDb.Database.ExecuteSqlCommand("UPDATE WV_EFATURA_ALIS SET EFATNO = '' WHERE FATID = 0" + fatura.FATID);
                            fatura.EFATNO = "";
                        }
                    }
                }
                // The refresh, status reset and rebinding run even when the user answers No,
                // because they sit outside the confirmation block.
                mnuFiltrele.PerformClick();
                Bilgiver("Hazır");
                Utils.HideWaitForm();

                bsGiden.ResetBindings(true);

            }
        }

        /// <summary>
        /// Shows `gridPopup` only for a right-click on a data row of the first tab whose EFATNO is
        /// not empty. The clicked row is focused first so the menu acts on it.
        /// </summary>
        private void gridView1_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view.CalcHitInfo(e.Point);
            if (hitInfo.InRow)
            {
                if (TabG.SelectedTabPageIndex == 0)
                {
                    if (view.GetRowCellValue(hitInfo.RowHandle, colEFATNO).ToSafeString() != "")
                    {
                        view.FocusedRowHandle = hitInfo.RowHandle;
                        // HitPoint is relative to the grid control, so it is converted to screen
                        // coordinates of gridGiden before showing the popup.
                        gridPopup.ShowPopup(((Control)this.gridGiden).PointToScreen(hitInfo.HitPoint));
                    }
                }
            }
        }

        private void FMain_Load(object sender, EventArgs e)
        {
            // Turning off skip and remind-later means the user cannot put off an update offered by
            // the feed check started next.
            AutoUpdaterDotNET.AutoUpdater.CanIgnoreVersion = false;
            AutoUpdaterDotNET.AutoUpdater.CanRemindLater = false;
            AutoUpdaterDotNET.AutoUpdater.Start("https://updates.example/Update/efatura.xml");
        }

        private void mnuKapat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (MessageBox.Show("Programdan çıkmak istediğinizden emin misiniz ?", "Çıkış", MessageBoxButtons.YesNo) == DialogResult.Yes)
                Application.Exit();
        }

        private void gridGidenETS_Enter(object sender, EventArgs e)
        {
            rpAraclar.Visible = true;
        }

        private void TabG_Click(object sender, EventArgs e)
        {
            mnuFiltrele.PerformClick();
        }

        private void mnuBirimler_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FBirimler frm = new FBirimler())
            {
                frm.Text = "Stok Birim Cinsleri";
                // Binds the context's locally tracked units, so edits in the dialog are tracked
                // entities. SaveChanges then writes them whatever way the dialog was closed.
                frm.bindingSource1.DataSource = birimdoviz.EFATURA_BIRIM.Local.ToBindingList();
                frm.ShowDialog();
                birimdoviz.SaveChanges();
            }
        }

        private void mnuDovizler_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FBirimler frm = new FBirimler())
            {
                frm.Text = "Döviz Cinsleri";
                frm.bindingSource1.DataSource = birimdoviz.EFATURA_DOVIZ.Local.ToBindingList();
                frm.ShowDialog();
                birimdoviz.SaveChanges();
            }
        }

        private void FMain_Deactivate(object sender, EventArgs e)
        {

        }

        private void mnuLisans_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FLisans frm = new FLisans())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Re-filters the visible page when the branch value changes, unless the branch item is
        /// hidden. It sets `PC.Tag` so the other page is re-filtered once the user switches to it.
        /// </summary>
        private void mnuSube_EditValueChanged(object sender, EventArgs e)
        {


            if (mnuSube.Visibility != DevExpress.XtraBars.BarItemVisibility.Never)
            {
                if (PC.SelectedTabPageIndex == 0)
                    mnuFiltrele.PerformClick();
                else
                    mnuFiltre2.PerformClick();

                PC.Tag = 1;
            }
        }

        private void PC_TabIndexChanged(object sender, EventArgs e)
        {

        }

        private void PC_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The flag is cleared before filtering, so only the first page switch after a branch
            // change triggers a refresh.
            if (PC.Tag != null)
            {
                PC.Tag = null;
                if (PC.SelectedTabPageIndex == 0)
                    mnuFiltrele.PerformClick();
                else
                    mnuFiltre2.PerformClick();
            }

        }

        private void barButtonItem6_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// The standard form disposal pattern: designer components are released only when disposing
        /// is true, then the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
