/*
 * Menu and grid handlers of the main form for the outgoing e-invoice workflow and for service
 * tasks. For an outgoing batch, the selected grid rows go through CreateXML into a new GUID-named
 * folder under XMLPath. Each .uxml file there is signed into an .xml file, archived and deleted,
 * and the folder is then zipped under a dated Gonder path and removed. Finally the rows are marked
 * as prepared and given the envelope name. Other handlers flag which invoices must be e-invoices
 * by matching tax numbers against the registered-firm table, reset the invoice-number counter, run
 * database maintenance, open settings and preview invoices on double click.
 */
using System;
using System.Linq;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;
using System.Xml.XPath;
using System.Xml.Xsl;
using ICSharpCode.SharpZipLib.Zip;

using System.ServiceModel;
using System.Data;
using System.Xml.Serialization;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using System.Data.OleDb;
using System.Data.SqlClient;


using xmlsig.samples.attributes;



namespace eFaturaPortal
{
    public partial class FMain : RibbonForm
    {
        /// <summary>
        /// Steps run in a fixed order: XML creation, signing, zipping, then status update. The
        /// finally block always reports completion, refreshes the grid through mnuFiltrele and
        /// hides the wait form, even when a step throws.
        /// </summary>
        private void mnuXMLYap_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var signedInfo = new SignedInfoEnveloped();

                Bilgiver("Faturalar oluşturmak için hazırlanıyor...");
                // The GUID keeps each batch in its own folder, and that folder's name later
                // becomes the envelope name saved on every invoice of the batch.
                string id = Guid.NewGuid().ToString();
                var xmlDir = XMLPath + id + "\\";
                if (!Directory.Exists(xmlDir)) Directory.CreateDirectory(xmlDir);

                // A null branch selection becomes 0, which the predicate below accepts for any
                // row, so the first SUBELER row supplies the tax number.
                int subeID = Convert.ToInt32(mnuSube.EditValue??0);

                var sVdno = "";

                // The v4 and v3 ETS contexts are read for the same SUBEVDNO, which becomes a
                // folder level of the zip path.
                if (Utils.isEtsV4())
                    sVdno = Utils.ToSafeString(
                        etsDb.SUBELER.FirstOrDefault(x => subeID == x.SUBEID ||
                                                        subeID == 0)
                                                    .SUBEVDNO);
                else
                    sVdno = Utils.ToSafeString(
                        etsV3.SUBELER.FirstOrDefault(x => subeID == x.SUBEID ||
                                                        subeID == 0)
                                                    .SUBEVDNO);

                foreach (int i in gridView1.GetSelectedRows())
                {
                    // The sign of FATID picks the source: positive ids come from the db views,
                    // negative ones from the etsDb purchase views, which are queried with the
                    // absolute value (-42 looks up FATID 42).
                    int fatId = Convert.ToInt32(gridView1.GetRowCellValue(i, colFATID));

                    if (fatId > 0)
                    {
                        var fat = db.VW_EFATURA.FirstOrDefault(x => x.FATID == fatId);

                        var fatisl = db.VW_EFATURAISL.Where(x => x.FATID == fatId).ToList();

                        CreateXML(xmlDir, fat, fatisl);
                    }
                    else
                    {
                        var fat = etsDb.WV_EFATURA_ALIS.FirstOrDefault(x => x.FATID == fatId * -1);

                        var fatisl = etsDb.VW_EFATURAISL_ALIS.Where(x => x.FATID == fatId * -1).ToList();

                        CreateXML(xmlDir, fat, fatisl);
                    }
                }

                // Holds the last signed path and stays empty when no .uxml file was found, which
                // skips the zip step and leaves the envelope name empty.
                string xFile = "";


                Bilgiver("İmzalama işlemi başlatılıyor...");


                // A failure in signing or zipping ends the method before any status change, and
                // the exception reaches the outer finally.
                try
                {
                    if (Directory.Exists(xmlDir))
                    {
                        // The key password comes from the exe ini file, section eFatura, and
                        // defaults to empty.
                        string parola = Utils.ReadExeIni("eFatura", "Anahtar Parolasi", "");

                        var uXfiles = Directory.GetFiles(xmlDir, "*.uxml").ToList();

                        foreach (string uXfile in uXfiles)
                        {
                            FileInfo fi = new FileInfo(uXfile);

                            Bilgiver(fi.Name + " için imza atılıyor...");

                            // Replaces the five-character ".uxml" suffix with ".xml", so "a.uxml"
                            // is signed into "a.xml" in the same folder.
                            xFile = uXfile.Substring(0, uXfile.Length - 5) + ".xml";
                            signedInfo.createEnvelopedBESWithNewC14NToSignedInfo(uXfile, xFile, parola);

                            // The unsigned file is archived under "Giden" and then deleted, so
                            // only signed .xml files remain in the folder to be zipped.
                            Arsivle(uXfile, "Giden");

                            File.Delete(uXfile);
                        }

                        string ZarfAdi = "";

                        if (xFile != "")
                        {
                            Bilgiver("Zip dosyası oluşturuluyor");
                            var fi = new FileInfo(xFile);
                            // Goes two directory levels up from the batch folder: for a batch in
                            // R\X\id the zip goes to R\Gonder\<today as yyyy-MM-dd>\<tax number>\.
                            var zarfYol = fi.Directory.Parent.Parent.FullName + "\\Gonder\\" + DateTime.Now.ToString("yyyy-MM-dd") + "\\"+sVdno+"\\";
                            if (!Directory.Exists(zarfYol)) Directory.CreateDirectory(zarfYol);
                            ZarfAdi = fi.Directory.Name;
                            var dosyaYolu = zarfYol + ZarfAdi + ".zip";
                            var fZip = new FastZip();
                            // FastZip adds the whole batch folder recursively because the filter
                            // is empty. The folder is then deleted, so afterwards the signed files
                            // exist only inside the zip.
                            fZip.CreateZip(dosyaYolu, xmlDir, true, "");

                            fi.Directory.Delete(true);
                        }

                        Bilgiver("Faturaların durumları değiştiriliyor...");
                        // The selected rows are read again with their raw FATID, which can be
                        // negative for purchase rows. Each row gets the prepared status and the
                        // envelope name.
                        foreach (int i in gridView1.GetSelectedRows())
                        {
                            var fId = Convert.ToInt32(gridView1.GetRowCellValue(i, colFATID));
                            SetEfaturaDurum(fId, (int)FaturaDurumlar.HAZIRLANMIS);
                            SetEfaturaZarf(fId, ZarfAdi);
                        }
                    }
                }
                catch(Exception exInner)
                {
                    throw(exInner);
                }


            }
            finally
            {
                Bilgiver("Tamamlandı");
                mnuFiltrele.PerformClick();
                Utils.HideWaitForm();
            }
        }
        /// <summary>
        /// Flags invoices as e-invoice (1) or not (0). It runs only when the registered-firm table
        /// holds at least 18000 rows. Below that it stops and offers to refresh the firm list
        /// instead.
        /// </summary>
        private void mnuEFaturaBul_ItemClick(object sender, ItemClickEventArgs e)
        {
            Utils.ShowWaitForm("E-Fatura olması gereken faturalar işaretleniyor...");
            var sayi = db.Database.SqlQuery<int>("SELECT COUNT(*) FROM TALYASETUP..EFATURA_FIRMA").FirstOrDefault();

            if (sayi < 18000)
            {
                if (MessageBox.Show("Firma kayıt sayınız " + sayi.ToString() + " olarak görünüyor. Lütfen kayıtlı firma güncellemesi yapın! \n \n Firma güncellemesinin şimdi yapılmasını ister misiniz ?",
                                "Kayıtlı Firma!!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    Utils.HideWaitForm();
                    KayitliFirmalar.Show();
                    KayitliFirmalar.TalyadanGuncelle(true);
                }
                // Marking stops here whatever the answer, so the wait form is closed first.
                Utils.HideWaitForm();
                return;
            }

            string sql;

            // The sales-side update runs for hotel v4, or when the ETS and hotel connection
            // strings differ (compared case-insensitively). Otherwise only the purchase-side
            // update below runs.
            if(Utils.isOtelV4())
            { 
                // Sets the flag to 1 when the invoice's VDNO, with spaces removed, matches a firm
                // that has a registration date, and to 0 otherwise. Only rows with status 0, 1 or
                // null change, so later states stay as they are. A row must also be dated on or
                // after GetFirmaKayitTarihi and the firm's own registration date, and fall within
                // the menu's start and end dates.
                sql = @"UPDATE VW_EFATURA SET EFATURADURUM = CASE WHEN FIRMA.KAYITTARIHI IS NULL THEN 0 ELSE 1 END 
	                FROM VW_EFATURA
	                LEFT JOIN (SELECT DISTINCT VDNO, KAYITTARIHI FROM TALYASETUP..EFATURA_FIRMA) FIRMA ON FIRMA.VDNO = REPLACE(ISNULL(VW_EFATURA.VDNO,''), ' ', '') 
                    WHERE ISNULL(VW_EFATURA.EFATURADURUM ,0) IN (0,1)
                      AND VW_EFATURA.TARIH >= '" + Utils.GetFirmaKayitTarihi().ToString("yyyy-MM-dd") 
                      + @"'
                      AND VW_EFATURA.TARIH >= ISNULL(FIRMA.KAYITTARIHI,VW_EFATURA.TARIH) 
                      AND VW_EFATURA.TARIH BETWEEN '"
                      + Convert.ToDateTime(mnuBaslangic.EditValue).ToString("yyyy-MM-dd")
                      + @"' AND '"
                      + Convert.ToDateTime(mnuBitis.EditValue).ToString("yyyy-MM-dd")
                      + @"'";

                db.Database.ExecuteSqlCommand(sql);

            }
            else if(Utils.EtsConStr.ToUpper() != Utils.OtelConStr.ToUpper())
            { 
                sql = @"UPDATE VW_EFATURA SET EFATURADURUM = CASE WHEN FIRMA.KAYITTARIHI IS NULL THEN 0 ELSE 1 END 
  	                 FROM VW_EFATURA
	                 LEFT JOIN (SELECT DISTINCT VDNO, KAYITTARIHI FROM TALYASETUP..EFATURA_FIRMA) FIRMA ON FIRMA.VDNO = REPLACE(ISNULL(VW_EFATURA.VDNO,''), ' ', '') 
                     WHERE ISNULL(VW_EFATURA.EFATURADURUM ,0) IN (0,1)
                       AND VW_EFATURA.TARIH >= '" + Utils.GetFirmaKayitTarihi().ToString("yyyy-MM-dd") +

                    @"'
                       AND VW_EFATURA.TARIH >= ISNULL(FIRMA.KAYITTARIHI,VW_EFATURA.TARIH) 
                       AND VW_EFATURA.TARIH BETWEEN '"
                       + Convert.ToDateTime(mnuBaslangic.EditValue).ToString("yyyy-MM-dd")
                       + @"' AND '"
                       + Convert.ToDateTime(mnuBitis.EditValue).ToString("yyyy-MM-dd")
                       + @"'";

                db.Database.ExecuteSqlCommand(sql);
            }

                // Applies the same rule to purchase invoices through etsDb, limited to FISTURID
                // 52, 53, 62 and 63.
                sql = @"UPDATE WV_EFATURA_ALIS SET EFATURADURUM = CASE WHEN FIRMA.KAYITTARIHI IS NULL THEN 0 ELSE 1 END 
  	                  FROM WV_EFATURA_ALIS
	                  LEFT JOIN (SELECT DISTINCT VDNO, KAYITTARIHI FROM TALYASETUP..EFATURA_FIRMA) FIRMA ON FIRMA.VDNO = REPLACE(ISNULL(WV_EFATURA_ALIS.VDNO,''), ' ', '') 
                      WHERE ISNULL(WV_EFATURA_ALIS.EFATURADURUM ,0) IN (0,1)
		                AND FISTURID IN (52,53,62,63)
                        AND WV_EFATURA_ALIS.TARIH >= '" + Utils.GetFirmaKayitTarihi().ToString("yyyy-MM-dd") 
                            + @"'
		                AND WV_EFATURA_ALIS.TARIH >= ISNULL(FIRMA.KAYITTARIHI,WV_EFATURA_ALIS.TARIH) 
		                AND WV_EFATURA_ALIS.TARIH BETWEEN '"
                        + Convert.ToDateTime(mnuBaslangic.EditValue).ToString("yyyy-MM-dd")
                        + @"' AND '"
                        + Convert.ToDateTime(mnuBitis.EditValue).ToString("yyyy-MM-dd")
                        + @"'";

            etsDb.Database.ExecuteSqlCommand(sql);

            Utils.HideWaitForm();

            MessageBox.Show("İşlem Tamamlandı");
            mnuFiltrele.PerformClick();
        }
        private void mnuFirmalar_ItemClick(object sender, ItemClickEventArgs e)
        {
            KayitliFirmalar.ShowDialog();
        }
        private void mnuCikis_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (MessageBox.Show("Programdan çıkmak istediğinizden emin misiniz ?", "Çıkış", MessageBoxButtons.YesNo) == DialogResult.Yes)
                Application.Exit();
        }
        private void mnuGenelBakim_ItemClick(object sender, ItemClickEventArgs e)
        {
            Utils.FixDB();
            MessageBox.Show("Genel bakım tamamlandı.");
        }
        private void mnuBakimV4_ItemClick(object sender, ItemClickEventArgs e)
        {
            Utils.createViewsForV4();
        }

        private void mnuBakimV3_ItemClick(object sender, ItemClickEventArgs e)
        {
            Utils.createViewsForV3();
        }

        /// <summary>
        /// Lets the user set the last used e-invoice number for one branch, prefix and year by
        /// rewriting that counter's row in SAYACLAR.
        /// </summary>
        private void mnuFatnoDuzelt_ItemClick(object sender, ItemClickEventArgs e)
        {
            int subeID = Convert.ToInt32(mnuSube.EditValue??0);
            var sPrefiks = Utils.ReadExeIni("eFatura", "Fatura prefiks", "FYS");
            var sYil = DateTime.Today.Year.ToString();
            // The dialog's result is not checked; the year used is whatever the box leaves in
            // sYil.
            Utils.InputBox("Fatura Mali Yılı", "Lütfen hangi yıl için numara düzeltmesi yapacağınızı seçin.", ref sYil);
            
            var sVdno = "";
            if (Utils.isEtsV4())
                sVdno = Utils.ToSafeString(
                    etsDb.SUBELER.FirstOrDefault(x => subeID == x.SUBEID ||
                                                    subeID == 0)
                                                .SUBEVDNO);
            else
                sVdno = Utils.ToSafeString(
                    etsV3.SUBELER.FirstOrDefault(x => subeID == x.SUBEID ||
                                                    subeID == 0)
                                                .SUBEVDNO);


            // The counter key combines tax number, prefix and year. For tax number 123, prefix FYS
            // and year yyyy it gives "EFATURA_123_FYSyyyy".
            var sTable = "EFATURA_"+sVdno+"_"+sPrefiks+sYil;


            // The counter holds the next number, so the box proposes the one before it, the last used.
            string s = (Utils.SayacOkuFatNo(sTable, 0) - 1).ToString();

            if (Utils.InputBox("E-Fatura No Düzelt", "Lütfen sistemde kayıtlı olan son E-Fatura nosunu giriniz!", ref s) == DialogResult.OK)
            {
                // The entered number is stored plus one, because the counter holds the next
                // number: entering 57 stores 58. A non-numeric entry makes Convert.ToInt32 throw.
                s = (Convert.ToInt32(s) + 1).ToString();
                // Single quotes are doubled so the table name stays one SQL string literal.
                var sTableSql = sTable.Replace("'", "''");
                // Deleting before inserting leaves exactly one counter row for this key, whether
                // one existed before or not.
                Utils.QRun("DELETE FROM SAYACLAR  WHERE [TABLENAME] = '" + sTableSql + "'", Utils.FMainForm.SayacDb);
                Utils.QRun("INSERT INTO SAYACLAR  ([TABLENAME],SIRANO) VALUES ('" + sTableSql + "','" + s + "')", Utils.FMainForm.SayacDb);
                MessageBox.Show("Yeni E-Fatura no " + s + " olarak düzeltildi.");
            }
            else
                MessageBox.Show("İşlem iptal edildi.");
        }

        private void mnuConfig_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The settings form is shown modally and disposed when it closes.
            using (var fConfig = new FConfig())
            {
                fConfig.ShowDialog();
            }
        }

        /// <summary>
        /// Opens a separate preview window for each selected row. The finally block resets the
        /// status text and hides the wait form.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                foreach (int i in gridView1.GetSelectedRows())
                {
                    var dbTur = (string)gridView1.GetRowCellValue(i, colDATABASETUR);
                    // Math.Abs makes negative purchase-row ids usable in either lookup.
                    int fatId = Math.Abs((int)gridView1.GetRowCellValue(i, colFATID));
                    var fatNo = "";
                    string xslt = "", fname = "";
                    // Rows of database type "O/M" are read from the db views; any other type is
                    // read from the etsDb purchase views.
                    if (dbTur == "O/M")
                    {
                        VW_EFATURA fat = db.VW_EFATURA.FirstOrDefault(x => x.FATID == fatId);

                        if (fat == null)
                            throw (new ApplicationException(Utils.ToSafeString(fatId) + " id li fatura bulunamadı"));

                        fatNo = Utils.ToSafeString(fat.EFATNO);

                        var fatisl = db.VW_EFATURAISL.Where(x => x.FATID == fatId).ToList();

                        if (fatisl == null)
                            throw (new ApplicationException(Utils.ToSafeString(fatId) + " id li fatura satırları bulunamadı"));

                        // An empty folder argument is passed, and the returned file name goes to
                        // the viewer.
                        fname = CreateXML("", fat, fatisl);

                        Bilgiver(Utils.ToSafeString(fat.EFATNO) + " numaralı fatura görüntüleniyor...");
                    }
                    else
                    {
                        WV_EFATURA_ALIS fat = etsDb.WV_EFATURA_ALIS.FirstOrDefault(x => x.FATID == fatId);


                        if (fat == null)
                            throw (new ApplicationException(Utils.ToSafeString(fatId) + " id li fatura bulunamadı"));

                        var fatisl = etsDb.VW_EFATURAISL_ALIS.Where(x => x.FATID == fatId).ToList();

                        if (fatisl == null)
                            throw (new ApplicationException(Utils.ToSafeString(fatId) + " id li fatura satırları bulunamadı"));

                        fatNo = Utils.ToSafeString(fat.EFATNO);

                        fname = CreateXML("", fat, fatisl);
                        Bilgiver(Utils.ToSafeString(fat.EFATNO) + " numaralı fatura görüntüleniyor...");
                        // For purchase rows only, an XSLT named after the tax number in the xslts
                        // folder is used when it exists; otherwise the viewer gets an empty XSLT
                        // path.
                        if (File.Exists(Application.StartupPath + "\\xslts\\" + fat.VDNO + ".xslt"))
                            xslt = Application.StartupPath + "\\xslts\\" + fat.VDNO + ".xslt";
                    }


                    var fforme = new FFaturaGoster(fname, xslt);

                    fforme.Text = fatNo + " Numaralı Fatura";
                    fforme.Show();
                }
            }
            finally
            {
                Bilgiver("Hazır");
                Utils.HideWaitForm();
            }
        }
    }
}
