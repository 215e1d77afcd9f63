/*
 * Event handlers and one invoice-building method on the main form. Changing the grid tab reloads
 * the list and decides which status buttons are enabled. The date shortcut buttons fill the start
 * and end date editors. The status button moves the selected invoices to the status stored in the
 * clicked item's Tag. CreateXML finds the hotel's branch record in the v4 or v3 database, gives
 * the invoice an e-invoice number from the counters if it has none, and maps the invoice and its
 * lines onto the FATURA model. It then turns that model into XML through XMLHelper, saving a .uxml
 * file when a folder is given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Reflection;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Xml.Serialization;
using ma3api_xmlsignature_test;
using DevExpress.XtraEditors.Repository;
using System.Data;


namespace eFaturaPortal
{
    public partial class FMain : RibbonForm
    {
        /// <summary>
        /// The filter runs first so the grid shows the new tab's rows. Then the buttons are set by
        /// index: XML creation only on tab 0, hold on every tab but 0, approve on every tab but 2,
        /// and send on every tab but 3.
        /// </summary>
        private void TabG_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            mnuFiltrele.PerformClick();
            mnuBeklet.Enabled = TabG.SelectedTabPageIndex != 0;
            mnuXMLYap.Enabled = TabG.SelectedTabPageIndex == 0;
            mnuOnayla.Enabled = TabG.SelectedTabPageIndex != 2;
            mnuGonder.Enabled = TabG.SelectedTabPageIndex != 3;
        }

        private void mnuBugun_ItemClick(object sender, ItemClickEventArgs e)
        {
            mnuBaslangic.EditValue = DateTime.Today;
            mnuBitis.EditValue = DateTime.Today;
        }

        private void mnuBuHafta_ItemClick(object sender, ItemClickEventArgs e)
        {
            // DayOfWeek counts Sunday as 0, so the week starts on Sunday. On a Wednesday (3),
            // three days are taken off and the start becomes that Sunday.
            mnuBaslangic.EditValue = DateTime.Today.AddDays(0 - (int)DateTime.Today.DayOfWeek);
            mnuBitis.EditValue = DateTime.Today;

        }

        private void mnuBuAy_ItemClick(object sender, ItemClickEventArgs e)
        {
            // These editors get strings, not DateTime values. The "0" and "1" are not DateTime
            // format specifiers, so they are copied as they stand and the day is always 01. The
            // end date puts the month's day count in as literal digits, so a 30-day month gives
            // "30.MM.yyyy" with the month and year filled in.
            mnuBaslangic.EditValue = DateTime.Today.ToString("01.MM.yyyy");
            mnuBitis.EditValue = DateTime.Today.ToString(DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month).ToString() + ".MM.yyyy");
        }

        private void mnuBuYil_ItemClick(object sender, ItemClickEventArgs e)
        {
            mnuBaslangic.EditValue = new DateTime(DateTime.Today.Year, 1, 1);
            mnuBitis.EditValue = new DateTime(DateTime.Today.Year, 12, 31);
        }


        /// <summary>
        /// The numbers match the status values read from colEFATURADURUM and the Tag values of the
        /// status buttons. Casting a number to this enum is only used to print a name in the
        /// prompt; an undefined number prints as its digits.
        /// </summary>
        public enum FaturaDurumlar
        {
            BEKLET = 1,
            HAZIRLANMIS = 2,
            YUKLENMIS = 3,
            GONDERILMIS = 4
        }

        /// <summary>
        /// One handler can serve several status buttons, since the target status comes from the
        /// clicked item's Tag. The question is asked only until the first Yes, because rslt then
        /// skips the prompt for the remaining rows. So a No can only come on the first row, and it
        /// returns before anything changes. The finally block still refilters the grid, reports
        /// completion and hides the wait form on that early return and on exceptions.
        /// </summary>
        void mnuOnayla_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                int eFDurum;
                int FaturaDurum;
                int fatID;
                Bilgiver("Seçilen kayıtların durumları değiştiriliyor...");
                DialogResult rslt = DialogResult.No;
                foreach (int rh in gridView1.GetSelectedRows())
                {
                    eFDurum = (int)gridView1.GetRowCellValue(rh, colEFATURADURUM);
                    FaturaDurum = (int)((BarButtonItem)e.Item).Tag;
                    // The prompt shows the current status of the first selected row only, even
                    // though later rows may be in other statuses.
                    if (rslt == DialogResult.Yes || MessageBox.Show(string.Format("Seçili faturalar \"{0}\" durumundan \"{1}\" durumuna alınacak. Emin misiniz ?", ((FaturaDurumlar)eFDurum).ToString(), ((FaturaDurumlar)FaturaDurum).ToString()), "Soru", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        rslt = DialogResult.Yes;
                        // A status may only move forward, except that hold (1) is always allowed.
                        // For example, a row at YUKLENMIS (3) sent to HAZIRLANMIS (2) is skipped
                        // without any message.
                        if (FaturaDurum == (int)FaturaDurumlar.BEKLET || eFDurum < FaturaDurum)
                        {
                            fatID = (int)gridView1.GetRowCellValue(rh, this.colFATID);

                            // Only an ini value of "1" turns this on. Every file named after the
                            // envelope with ".zip" under the Gonder folder and its subfolders is
                            // removed before the status changes. Directory.GetFiles throws if the
                            // folder does not exist, and the finally block still runs.
                            if(Utils.ReadExeIni("eFatura", "Yuklenen E-Faturayi Sil","0")=="1")
                            {
                                string zarf = Utils.ToSafeString(gridView1.GetRowCellValue(rh, colEFATURAZARF));
                                if (zarf != "")
                                {
                                    string DiskYolu = Application.StartupPath + @"\Gonder\";

                                    string[] existingFiles = Directory.GetFiles(DiskYolu, zarf + ".zip", SearchOption.AllDirectories);
                                    foreach (string file in existingFiles)
                                    {
                                        File.Delete(file);
                                    }
                                }
                            }

                            SetEfaturaDurum(fatID, FaturaDurum);
                        }
                    }
                    else
                    {
                        return;
                    }

                }
            }
            finally
            {

                mnuFiltrele.PerformClick();
                Bilgiver("Tamamlandı");
                Utils.HideWaitForm();
            }

        }


        /// <summary>
        /// An empty dir acts as a preview: no e-invoice number is assigned, no file is written, and
        /// only the XML text is returned. The branch is matched on its tax number (SUBEVDNO)
        /// against the invoice's GVDNO. Reflection is used because the v4 and v3 contexts return
        /// different entity types.
        /// </summary>
        string CreateXML(string dir, VW_EFATURA fat, List<VW_EFATURAISL> fatisl)
        {
            object subeOb;
            if (Utils.isEtsV4())
                subeOb = etsDb.SUBELER.FirstOrDefault(x => x.SUBEVDNO == fat.GVDNO);
            else
                subeOb = etsV3.SUBELER.FirstOrDefault(x => x.SUBEVDNO == fat.GVDNO);

            if (subeOb == null)
                throw new Exception("Otelin hangi şubeye ait olduğu bulunamadı. Lütfen Otel tanımlarından VDNO yu doğru girdiğinizden emin olun.");

            // All six fields must be filled. If any is empty, the branch editor is opened, the
            // record is read again, and an ApplicationException stops the build if the fields are
            // still blank.
            if (Utils.ToSafeString(subeOb.GetType().GetProperty("SUBEVDNO").GetValue(subeOb, null)) == "" ||
                Utils.ToSafeString(subeOb.GetType().GetProperty("SUBEVD").GetValue(subeOb, null)) == "" ||
                Utils.ToSafeString(subeOb.GetType().GetProperty("YAZUNVANI").GetValue(subeOb, null)) == "" ||
                Utils.ToSafeString(subeOb.GetType().GetProperty("ADRES1").GetValue(subeOb, null)) == "" ||
                Utils.ToSafeString(subeOb.GetType().GetProperty("IL").GetValue(subeOb, null)) == "" ||
                Utils.ToSafeString(subeOb.GetType().GetProperty("ILCE").GetValue(subeOb, null)) == "")
            {
                mnuSubeler.PerformClick();
                if (Utils.isEtsV4()) subeOb = etsDb.SUBELER.FirstOrDefault(x => x.SUBEVDNO == fat.GVDNO);
                else subeOb = etsV3.SUBELER.FirstOrDefault(x => x.SUBEVDNO == fat.GVDNO);

                if (Utils.ToSafeString(subeOb.GetType().GetProperty("SUBEVDNO").GetValue(subeOb, null)) == "" ||
                Utils.ToSafeString(subeOb.GetType().GetProperty("SUBEVD").GetValue(subeOb, null)) == "" ||
                Utils.ToSafeString(subeOb.GetType().GetProperty("YAZUNVANI").GetValue(subeOb, null)) == "" ||
                Utils.ToSafeString(subeOb.GetType().GetProperty("ADRES1").GetValue(subeOb, null)) == "" ||
                Utils.ToSafeString(subeOb.GetType().GetProperty("IL").GetValue(subeOb, null)) == "" ||
                Utils.ToSafeString(subeOb.GetType().GetProperty("ILCE").GetValue(subeOb, null)) == "")
                    throw new System.ApplicationException("Şube tanımlarında bilgileri tamamlamadan devam edemezsiniz.");
            }

            string efatnr = Utils.ToSafeString(fat.EFATNO);
            // A number is assigned only when the invoice has none and a folder was given.
            if (efatnr == "" && dir != "")
            {
                string eFaturaFatPrefiks = Utils.ReadExeIni("eFatura", "Fatura prefiks", "FYS");
                string eFaturaFatYil = (fat.TARIH ?? DateTime.Today).Year.ToString();
                string subeno = Utils.ToSafeString(subeOb.GetType().GetProperty("SUBEVDNO").GetValue(subeOb, null));
                // Quotes are doubled because these values are pasted into SQL string literals.
                string subenoSql = subeno.Replace("'", "''");
                string prefiksSql = eFaturaFatPrefiks.Replace("'", "''");
                // Two counters are read: a general one for prefix plus year, and a per-branch one
                // that also carries the branch tax number.
                long sayac1 = Utils.SayacOkuFatNo("EFATURA_" + eFaturaFatPrefiks + eFaturaFatYil, 1);
                long sayac2 = Utils.SayacOkuFatNo("EFATURA_" + subeno + "_" + eFaturaFatPrefiks + eFaturaFatYil, 1);
                // When the general counter is ahead, the branch counter row is deleted, and the
                // general row is renamed to the branch name so it continues from there. The
                // general name is then read again, and its SIRANO is set to -999999. The branch
                // value takes the general value.
                if (sayac1 > sayac2)
                {
                    Utils.QRun("DELETE FROM SAYACLAR  WHERE [TABLENAME] = 'EFATURA_" + subenoSql + "_" + prefiksSql + eFaturaFatYil + "'", SayacDb, false);
                    Utils.QRun("UPDATE SAYACLAR  SET TABLENAME = 'EFATURA_" + subenoSql + "_" + prefiksSql + eFaturaFatYil + "' WHERE TABLENAME = 'EFATURA_" + prefiksSql + eFaturaFatYil + "'", SayacDb, false);
                    Utils.SayacOkuFatNo("EFATURA_" + eFaturaFatPrefiks + eFaturaFatYil, 1);
                    Utils.QRun("UPDATE SAYACLAR  SET SIRANO = -999999 WHERE TABLENAME = 'EFATURA_" + prefiksSql + eFaturaFatYil + "'", SayacDb, false);
                    sayac2 = sayac1;
                }
                // A zero counter value is treated as 1.
                if (sayac2 == 0) sayac2 = 1;
                efatnr = sayac2.ToString();
                // Substring(1, 9 - length) keeps 9 - length zeros, so the number always ends up 9
                // digits long. For example, 42 gives seven zeros and "000000042", and with the
                // default prefix the result is "FYS" + year + "000000042". A number of 10 or more
                // digits gives a negative length, and Substring throws.
                efatnr = "000000000".Substring(1, 9 - efatnr.Length) + efatnr;
                efatnr = eFaturaFatPrefiks + eFaturaFatYil + efatnr;
                // The number is stored on the invoice, so later calls read it from EFATNO and do
                // not draw a new one.
                SetEfaturaNo(fat.FATID, efatnr);
            }
            
            
            // When EFATURAINDYOK is true, Toplam is the net total and Indirim is 0. Otherwise
            // Toplam is the gross total and Indirim is gross minus net: for example, 1000 and 900
            // give Indirim 100. The VAT exemption reason is filled only when invoice VAT is below
            // 0.01, using KDVACIKLAMA or the ini default. Spaces are removed from both tax
            // numbers.
            ma3api_xmlsignature_test.FATURA xfat = new ma3api_xmlsignature_test.FATURA()
            {
                FaturaTur = "SATIS",
                FaturaTipi = fat.EFATTURU == 1 ? "TICARIFATURA" : "TEMELFATURA",
                FirmaBilgi = new ma3api_xmlsignature_test.FIRMABILGI()
                {
                    Cadde = Utils.ToSafeString(subeOb.GetType().GetProperty("ADRES1").GetValue(subeOb, null)),
                    WEB = Utils.ToSafeString(subeOb.GetType().GetProperty("WEB").GetValue(subeOb, null)),
                    EMail = Utils.ToSafeString(subeOb.GetType().GetProperty("EMAIL").GetValue(subeOb, null)),
                    Faks = Utils.ToSafeString(subeOb.GetType().GetProperty("FAX").GetValue(subeOb, null)),
                    Telefon = Utils.ToSafeString(subeOb.GetType().GetProperty("TEL").GetValue(subeOb, null)),
                    Unvani = Utils.ToSafeString(subeOb.GetType().GetProperty("YAZUNVANI").GetValue(subeOb, null)),
                    VergiDairesi = Utils.ToSafeString(subeOb.GetType().GetProperty("SUBEVD").GetValue(subeOb, null)),
                    VergiNosu = Utils.ToSafeString(subeOb.GetType().GetProperty("SUBEVDNO").GetValue(subeOb, null)).Replace(" ", ""),
                    Sehir = Utils.ToSafeString(subeOb.GetType().GetProperty("IL").GetValue(subeOb, null)),
                    Ilce = Utils.ToSafeString(subeOb.GetType().GetProperty("ILCE").GetValue(subeOb, null)),
                    Ulke = "Türkiye",
                    MersisNo = Utils.ToSafeString(subeOb.GetType().GetProperty("MERSISNO").GetValue(subeOb, null)),

                    TicaretSicilNo = Utils.ToSafeString(subeOb.GetType().GetProperty("TSICILNO").GetValue(subeOb, null))
                },
                Tarih = fat.TARIH ?? DateTime.Today,
                FirmaUnvani = fat.UNVANI,
                SiparisNo = fat.SIPARISNO,
                SiparisTarih = fat.SIPARISTARIHI,
                IrsaliyeNo = fat.IRSALIYENO,
                IrsaliyeTarih = fat.IRSALIYETARIHI,
                EFaturaNo = efatnr,
                FaturaNo = fat.FATNO,
                VergiDairesi = fat.VD,
                VergiNumarasi = Utils.ToSafeString(fat.VDNO).Replace(" ", ""),
                FaturaDovizi = fat.FATURADOVIZI,
                DovizKuru = fat.KUR ?? 1,
                Aciklama = fat.ACIKLAMA,
                Cadde = fat.FATURADRES,
                Telefon = fat.TEL1,
                Faks = fat.FAX,
                EMail = fat.EMAIL,
                WEB = fat.WEB,
                Doviz = Utils.KaynakToHedefDoviz(fat.DOVIZ),
                Toplam = fat.EFATURAINDYOK ?? false ? (fat.FATURANETTOPLAM ?? 0) : (fat.FATURATOPLAM ?? 0),

                Indirim = (fat.EFATURAINDYOK ?? false) ? 0.0 : (fat.EFATURAINDYOK ?? false ? (fat.FATURANETTOPLAM ?? 0) : (fat.FATURATOPLAM ?? 0)) - (fat.FATURANETTOPLAM ?? 0),

                KdvSizlikNedeni = (fat.FATURAKDV ?? 0) < 0.01 ? (Utils.ToSafeString(fat.KDVACIKLAMA).Trim() == "" ? Utils.ReadExeIni("eFatura", "Sifir KDV Aciklamasi", "KDV siz açıklaması") : fat.KDVACIKLAMA) : "",

                KdvTutar = fat.FATURAKDV ?? 0,
                NetToplam = fat.FATURANETTOPLAM ?? 0,
                GenelToplam = fat.GENELTOPLAM ?? 0,
                FaturaDetay = new ma3api_xmlsignature_test.FATURADETAY[fatisl.Count],
                UUID = fat.UUID
            };

            // Branch details are added only when a branch is chosen in mnuSube. They still come
            // from the record found by GVDNO, not from the chosen value.
            if (mnuSube.EditValue != null)
            {
                xfat.SubeBilgi = new ma3api_xmlsignature_test.SUBEBILGI()
                {
                    Cadde = Utils.ToSafeString(subeOb.GetType().GetProperty("SUBEADRES").GetValue(subeOb, null)),
                    Faks = Utils.ToSafeString(subeOb.GetType().GetProperty("SUBEFAX").GetValue(subeOb, null)),
                    Telefon = Utils.ToSafeString(subeOb.GetType().GetProperty("SUBETEL").GetValue(subeOb, null)),

                    Sehir = Utils.ToSafeString(subeOb.GetType().GetProperty("SUBEIL").GetValue(subeOb, null)),
                    Ilce = Utils.ToSafeString(subeOb.GetType().GetProperty("SUBEILCE").GetValue(subeOb, null)),
                    Unvani = Utils.ToSafeString(subeOb.GetType().GetProperty("SUBEADI").GetValue(subeOb, null)),

                    MersisNo = Utils.ToSafeString(subeOb.GetType().GetProperty("MERSISNO").GetValue(subeOb, null)),
                    TicaretSicilNo = Utils.ToSafeString(subeOb.GetType().GetProperty("TSICILNO").GetValue(subeOb, null)),


                    Ulke = "Türkiye"
                };
            }

            // i indexes FaturaDetay, which was sized to fatisl.Count, so each invoice line fills
            // one slot in order.
            int i = 0;
            foreach (VW_EFATURAISL isl in fatisl)
            {
                // When EFATURAINDYOK is set, the unit price is the line subtotal divided by the
                // quantity (300 / 3 = 100). Otherwise it is the stored unit price. A missing
                // quantity counts as 1.
                xfat.FaturaDetay[i] = new ma3api_xmlsignature_test.FATURADETAY()
                {
                    Aciklama = isl.SATIRACIKLAMA,
                    Adet = isl.SATIRADET ?? 1,
                    Birim = Utils.KaynakToHedefBirim(isl.FBIRIM),
                    BirimFiyat = (fat.EFATURAINDYOK ?? false) ? (isl.ARATOPLAM ?? 0) / (isl.SATIRADET ?? 1) : (isl.SATIRBFIYAT ?? 0),
                    AraToplam = isl.ARATOPLAM ?? 0,
                    KdvOran = isl.SATIRKDVORAN ?? 0,
                    KdvSizlikNedeni = ((isl.SATIRKDVTUTAR ?? 0) <= 0.0 ? Utils.ToSafeString(isl.KDVACIKLAMA).Trim() : ""),
                    KdvTutar = isl.SATIRKDVTUTAR ?? 0,
                    TevkifatOran = isl.TEV_ORAN,
                    TevkifatTutar = isl.TEV_TUTAR,
                    KdvDagilim = new ma3api_xmlsignature_test.KDVDAGILIM[isl.TEV_ORAN > 0 ? 2 : 1]
                };
                // The first tax entry is always VAT on the line subtotal. A second entry is
                // allocated only when there is a withholding rate.
                xfat.FaturaDetay[i].KdvDagilim[0] = new ma3api_xmlsignature_test.KDVDAGILIM()
                {
                    Adi = "KDV",
                    Kodu = "0015",
                    KdvSizlikNedeni = xfat.FaturaDetay[i].KdvSizlikNedeni,
                    KdvTutari = isl.SATIRKDVTUTAR ?? 0,
                    Orani = isl.SATIRKDVORAN ?? 0,
                    SiraNo = 1,
                    UygulananTutar = isl.ARATOPLAM ?? 0
                };
                // The withholding entry is applied to the line's VAT amount, not to the subtotal.
                if (isl.TEV_ORAN > 0)
                    xfat.FaturaDetay[i].KdvDagilim[1] = new ma3api_xmlsignature_test.KDVDAGILIM()
                    {
                        Adi = "KDV TEVKİFAT",
                        Kodu = "9015",
                        KdvSizlikNedeni = "",
                        KdvTutari = isl.TEV_TUTAR,
                        Orani = isl.TEV_ORAN,
                        SiraNo = 2,
                        UygulananTutar = isl.SATIRKDVTUTAR ?? 0
                    };
                // The invoice discount lowers only the first entry's VAT, in proportion Indirim /
                // Toplam. For example, with Toplam 1000 and Indirim 100, a VAT of 180 becomes 180
                // - 180 * 0.1 = 162. The withholding entry is left as it was.
                if (xfat.Indirim > 0)
                {
                    xfat.FaturaDetay[i].KdvDagilim[0].KdvTutari -= xfat.FaturaDetay[i].KdvDagilim[0].KdvTutari * (xfat.Indirim / xfat.Toplam);
                }
                i++;
            }

            // The XSLT file is optional; when it is missing, an empty path is passed on and only a
            // message is shown.
            string xsltPath = Application.StartupPath + "\\Default.xslt";
            if (!File.Exists(xsltPath))
            {
                xsltPath = "";
                Bilgiver("default xslt bulunamadı!");
            }
            else
                Bilgiver("default xslt bulundu");

            // This is a static field, so it is set right before each build and XMLOlustur always
            // sees it.
            ma3api_xmlsignature_test.XMLHelper.xPat = 1454;
            XmlDocument doc = ma3api_xmlsignature_test.XMLHelper.XMLOlustur(xfat, xsltPath);
            // The path is joined directly, so dir must already end with a separator. The XML text
            // is returned whether or not it is saved.
            if (dir != "")
                doc.Save(dir + efatnr + ".uxml");
            return doc.InnerXml;
        }

    }

}
