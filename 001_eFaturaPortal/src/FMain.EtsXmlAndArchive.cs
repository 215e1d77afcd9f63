/*
 * Turns one invoice record and its line rows into e-invoice XML, and archives a finished invoice
 * XML file into two databases. CreateXML reads the issuing branch through whichever ETS context
 * Utils.isEtsV4 selects and insists that its tax and address fields are filled. When the invoice
 * has no e-invoice number yet, it takes one from counter rows kept per branch, prefix and year. It
 * then fills a FATURA object with header, branch and per-line VAT data and hands it to XMLHelper.
 * Arsivle loads a saved XML file, reads its UUID and party data by path, and writes an EFATURA
 * record to the archive database and then to the ETS database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraBars;
using System.Data.Entity.Validation;
using System.Xml;
using ma3api_xmlsignature_test;
using Microsoft.Win32;
using System.IO;
using System.ServiceModel;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.XPath;
using eFaturaPortal;

namespace eFaturaPortal
{
    public partial class FMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private string CreateXML(string dir, WV_EFATURA_ALIS fat, List<VW_EFATURAISL_ALIS> fatisl)
        {

            // Typed as object because the branch comes from one of two entity models; every field
            // is then read by reflection by property name, so both SUBELER types must expose those
            // names. If no branch matches GSUBEID, sube is null and the first GetType call throws.
            object sube;

            if (Utils.isEtsV4())
                sube = etsDb.SUBELER.FirstOrDefault(x => fat.GSUBEID == x.SUBEID);
            else
                sube = etsV3.SUBELER.FirstOrDefault(x => fat.GSUBEID == x.SUBEID);
            // A blank tax number, tax office, title, first address line, province or district
            // stops XML creation; optional fields such as WEB or MERSISNO are not checked.
            if (Utils.ToSafeString(sube.GetType().GetProperty("SUBEVDNO").GetValue(sube, null)) == "" ||
               Utils.ToSafeString(sube.GetType().GetProperty("SUBEVD").GetValue(sube, null)) == "" ||
               Utils.ToSafeString(sube.GetType().GetProperty("YAZUNVANI").GetValue(sube, null)) == "" ||
               Utils.ToSafeString(sube.GetType().GetProperty("ADRES1").GetValue(sube, null)) == "" ||
               Utils.ToSafeString(sube.GetType().GetProperty("IL").GetValue(sube, null)) == "" ||
               Utils.ToSafeString(sube.GetType().GetProperty("ILCE").GetValue(sube, null)) == "")
            {

                // Runs the branch menu item's click handler so the user can complete the data. The
                // branch is then queried again through a fresh context, so edits saved there are
                // seen, and a second failure aborts with ApplicationException.
                mnuSubeler.PerformClick();
                if (Utils.isEtsV4())
                    sube = etsDb.SUBELER.FirstOrDefault(x => fat.GSUBEID == x.SUBEID);
                else
                    sube = etsV3.SUBELER.FirstOrDefault(x => fat.GSUBEID == x.SUBEID);
                if (Utils.ToSafeString(sube.GetType().GetProperty("SUBEVDNO").GetValue(sube, null)) == "" ||
                    Utils.ToSafeString(sube.GetType().GetProperty("SUBEVD").GetValue(sube, null)) == "" ||
                    Utils.ToSafeString(sube.GetType().GetProperty("YAZUNVANI").GetValue(sube, null)) == "" ||
                    Utils.ToSafeString(sube.GetType().GetProperty("ADRES1").GetValue(sube, null)) == "" ||
                    Utils.ToSafeString(sube.GetType().GetProperty("IL").GetValue(sube, null)) == "" ||
                    Utils.ToSafeString(sube.GetType().GetProperty("ILCE").GetValue(sube, null)) == "")
                    throw new ApplicationException("Şube tanımlarında bilgileri tamamlamadan devam edemezsiniz.");
            }

            // An EFATNO already on the record is reused, so rebuilding the XML for the same
            // invoice keeps its number and does not touch the counters.
            string efatnr = Utils.ToSafeString(fat.EFATNO);
            /* .................... EFATURA NO ALMAK ICIN .................... */
            if (efatnr == "" && dir != "") //temp dizine olusturuyorsa esgec sayi arttirma
            {
                // The prefix comes from the exe ini and falls back to FYS; the year is the invoice
                // date's year, or today's year when the date is null.
                string prefiks = Utils.ReadExeIni("eFatura", "Fatura prefiks", "FYS");
                string yil = (fat.TARIH ?? DateTime.Today).Year.ToString();
                string subeVDNO = Utils.ToSafeString(sube.GetType().GetProperty("SUBEVDNO").GetValue(sube, null));

                // Two counter keys are read: a general one (EFATURA_ + prefix + year) and a branch
                // one that also carries the branch tax number.
                int genelSayac = Utils.SayacOkuFatNo("EFATURA_" + prefiks + yil, 1);

                int sayac = Utils.SayacOkuFatNo("EFATURA_" + subeVDNO + "_" + prefiks + yil, 1);
                // When the general counter is ahead, the branch key takes over the general row.
                // Any existing branch row is deleted first, so renaming the general row does not
                // leave two rows with the same TABLENAME. The general key is then read again, its
                // SIRANO is set to -999999, and the general value becomes the number used.
                if (genelSayac > sayac)
                {
                    // Single quotes are doubled because these values are pasted inside SQL string
                    // literals in the statements below.
                    string sqlSubeVDNO = subeVDNO.Replace("'", "''");
                    string sqlPrefiks = prefiks.Replace("'", "''");
                    Utils.QRun("DELETE FROM SAYACLAR  WHERE [TABLENAME] = 'EFATURA_" + sqlSubeVDNO + "_" + sqlPrefiks + yil + "'", SayacDb, false);
                    Utils.QRun("UPDATE SAYACLAR  SET TABLENAME = 'EFATURA_" + sqlSubeVDNO + "_" + sqlPrefiks + yil + "' WHERE TABLENAME = 'EFATURA_" + sqlPrefiks + yil + "'", SayacDb, false);
                    Utils.SayacOkuFatNo("EFATURA_" + prefiks + yil, 1);
                    Utils.QRun("UPDATE SAYACLAR  SET SIRANO = -999999 WHERE TABLENAME = 'EFATURA_" + sqlPrefiks + yil + "'", SayacDb, false);
                    sayac = genelSayac;
                }

                // A counter value of zero is raised to 1, so numbering starts at 1.
                if (sayac == 0) sayac = 1;
                efatnr = sayac.ToString();
                // Left-pads to nine digits by taking 9 minus length zeros: a counter of 42 has
                // length 2, takes seven zeros and gives 000000042. The number is then prefix +
                // four-digit year + nine digits, which is 16 characters with the default FYS
                // prefix.
                efatnr = "000000000".Substring(1, 9 - efatnr.Length) + efatnr;
                efatnr = prefiks + yil + efatnr;
                // The id is negated because SetEfaturaNo sends negative ids to WV_EFATURA_ALIS in
                // the ETS database, after flipping the sign back.
                int FATID = fat.FATID * -1;
                SetEfaturaNo(FATID, efatnr);
            }
            /* .................... XML OLUSTUR .................... */
            ma3api_xmlsignature_test.FATURA eFatura = new ma3api_xmlsignature_test.FATURA();
            // Four FISTURID values mark a return (IADE); every other type is a sale (SATIS).
            eFatura.FaturaTur = (fat.FISTURID == 53 || fat.FISTURID == 54 || fat.FISTURID == 63 || fat.FISTURID == 64) ? "IADE" : "SATIS";
            eFatura.FaturaTipi = fat.EFATTURU == 1 ? "TICARIFATURA" : "TEMELFATURA";
            eFatura.FirmaBilgi = new FIRMABILGI()
            {
                Cadde = Utils.ToSafeString(sube.GetType().GetProperty("ADRES1").GetValue(sube, null)),
                WEB = Utils.ToSafeString(sube.GetType().GetProperty("WEB").GetValue(sube, null)),
                EMail = Utils.ToSafeString(sube.GetType().GetProperty("EMAIL").GetValue(sube, null)),
                Faks = Utils.ToSafeString(sube.GetType().GetProperty("FAX").GetValue(sube, null)),
                Telefon = Utils.ToSafeString(sube.GetType().GetProperty("TEL").GetValue(sube, null)),
                Unvani = Utils.ToSafeString(sube.GetType().GetProperty("YAZUNVANI").GetValue(sube, null)),
                VergiDairesi = Utils.ToSafeString(sube.GetType().GetProperty("SUBEVD").GetValue(sube, null)),
                VergiNosu = Utils.ToSafeString(sube.GetType().GetProperty("SUBEVDNO").GetValue(sube, null)).Replace(" ", ""),
                Sehir = Utils.ToSafeString(sube.GetType().GetProperty("IL").GetValue(sube, null)),
                Ilce = Utils.ToSafeString(sube.GetType().GetProperty("ILCE").GetValue(sube, null)),
                Ulke = "Türkiye",
                MersisNo = Utils.ToSafeString(sube.GetType().GetProperty("MERSISNO").GetValue(sube, null)),
                TicaretSicilNo = Utils.ToSafeString(sube.GetType().GetProperty("TSICILNO").GetValue(sube, null))

            };
            // A null invoice date falls back to today, matching the year used for numbering above.
            eFatura.Tarih = fat.TARIH ?? DateTime.Today;
            eFatura.FirmaUnvani = fat.UNVANI;
            eFatura.SiparisNo = fat.SIPARISNO;
            eFatura.EFaturaNo = efatnr;
            eFatura.FaturaNo = fat.FATNO;
            eFatura.IrsaliyeNo = fat.IRSALIYENO;
            eFatura.IrsaliyeTarih = fat.IRSALIYETARIHI;
            eFatura.VergiDairesi = fat.VD;
            eFatura.VergiNumarasi = Utils.ToSafeString(fat.VDNO).Replace(" ", "");
            eFatura.FaturaDovizi = fat.FATURADOVIZI;
            // A missing exchange rate is written as 1.
            eFatura.DovizKuru = fat.KUR ?? 1;
            eFatura.Aciklama = fat.ACIKLAMA;
            eFatura.Cadde = fat.FATURADRES;
            eFatura.Telefon = fat.TEL1;
            eFatura.Faks = fat.FAX;
            eFatura.EMail = fat.EMAIL;
            eFatura.WEB = fat.WEB;
            eFatura.Ulke = "Türkiye";
            eFatura.Doviz = Utils.KaynakToHedefDoviz(fat.DOVIZ);
            // With EFATURAINDYOK true, the total is the net total and the discount is 0. Otherwise
            // the total is FATURATOPLAM and the discount is FATURATOPLAM minus FATURANETTOPLAM:
            // 1000 and 900 give a discount of 100.
            eFatura.Toplam = fat.EFATURAINDYOK == true ? fat.FATURANETTOPLAM ?? 0 : fat.FATURATOPLAM ?? 0;
            eFatura.Indirim = fat.EFATURAINDYOK != true ? ((fat.EFATURAINDYOK == true ? fat.FATURANETTOPLAM ?? 0 : fat.FATURATOPLAM ?? 0) - (fat.FATURANETTOPLAM ?? 0)) : 0;
            // A VAT-exemption reason is sent only when the invoice VAT is below 0.01; the line
            // rows below use VAT of zero or less instead.
            eFatura.KdvSizlikNedeni = (fat.FATURAKDV ?? 0) < 0.01 ? Utils.ToSafeString(fat.KDVACIKLAMA).Trim() : "";
            eFatura.KdvTutar = fat.FATURAKDV ?? 0;
            eFatura.NetToplam = fat.FATURANETTOPLAM ?? 0;
            eFatura.GenelToplam = fat.GENELTOPLAM ?? 0;
            // Sized to the row count and filled by index i in the loop below, so each row fills
            // exactly one slot.
            eFatura.FaturaDetay = new FATURADETAY[fatisl.Count];
            eFatura.UUID = fat.UUID;
            // Branch contact details are added only when a branch is picked in mnuSube; they come
            // from the SUBE-prefixed properties of the same branch record.
            if (mnuSube.EditValue != null)
                eFatura.SubeBilgi = new SUBEBILGI()
                {
                    Cadde = Utils.ToSafeString(sube.GetType().GetProperty("SUBEADRES").GetValue(sube, null)),
                    Faks = Utils.ToSafeString(sube.GetType().GetProperty("SUBEFAX").GetValue(sube, null)),
                    Telefon = Utils.ToSafeString(sube.GetType().GetProperty("SUBETEL").GetValue(sube, null)),
                    Sehir = Utils.ToSafeString(sube.GetType().GetProperty("SUBEIL").GetValue(sube, null)),
                    Ilce = Utils.ToSafeString(sube.GetType().GetProperty("SUBEILCE").GetValue(sube, null)),
                    Unvani = Utils.ToSafeString(sube.GetType().GetProperty("SUBEADI").GetValue(sube, null)),
                    MersisNo = Utils.ToSafeString(sube.GetType().GetProperty("MERSISNO").GetValue(sube, null)),
                    TicaretSicilNo = Utils.ToSafeString(sube.GetType().GetProperty("TSICILNO").GetValue(sube, null)),
                    Ulke = "Türkiye"
                };

            int i = 0;
            foreach (VW_EFATURAISL_ALIS isl in fatisl)
            {
                // With EFATURAINDYOK true, the unit price is the line subtotal divided by
                // quantity, so the discount is folded into the price: a subtotal of 90 for 3 units
                // gives 30.
                eFatura.FaturaDetay[i] = new ma3api_xmlsignature_test.FATURADETAY()
                {
                    Aciklama = isl.SATIRACIKLAMA,
                    Adet = isl.SATIRADET,
                    Birim = Utils.KaynakToHedefBirim(isl.FBIRIM),

                    BirimFiyat = fat.EFATURAINDYOK == true ? isl.ARATOPLAM / isl.SATIRADET : (isl.SATIRBFIYAT ?? 0),
                    AraToplam = isl.ARATOPLAM,
                    KdvOran = isl.SATIRKDVORAN ?? 0,
                    KdvSizlikNedeni = (isl.SATIRKDVTUTAR ?? 0) <= 0 ? (Utils.ToSafeString(isl.KDVACIKLAMA).Trim()) : "",
                    KdvTutar = isl.SATIRKDVTUTAR ?? 0,
                    TevkifatOran = isl.TEV_ORAN,
                    TevkifatTutar = isl.TEV_TUTAR,
                    KdvDagilim = new KDVDAGILIM[(isl.TEV_ORAN > 0) ? 2 : 1]
                };
                // The first slot is the line VAT, applied to the line subtotal.
                eFatura.FaturaDetay[i].KdvDagilim[0] = new KDVDAGILIM()
                {
                    Adi = "KDV",
                    Kodu = "0015",
                    KdvSizlikNedeni = eFatura.FaturaDetay[i].KdvSizlikNedeni,
                    KdvTutari = isl.SATIRKDVTUTAR ?? 0,
                    Orani = isl.SATIRKDVORAN ?? 0,
                    SiraNo = 1,
                    UygulananTutar = isl.ARATOPLAM
                };
                // The second slot carries the withholding; its applied amount is the line's VAT,
                // not the subtotal.
                if (isl.TEV_ORAN > 0)
                    eFatura.FaturaDetay[i].KdvDagilim[1] = new KDVDAGILIM()
                    {
                        Adi = "KDV TEVKİFAT",
                        Kodu = "9015",
                        KdvSizlikNedeni = "",
                        KdvTutari = isl.TEV_TUTAR,
                        Orani = isl.TEV_ORAN,
                        SiraNo = 2,
                        UygulananTutar = isl.SATIRKDVTUTAR ?? 0,
                    };
                i++;
            }

            // The template is used only if Default.xslt sits next to the executable; otherwise an
            // empty path is passed.
            String xsltFile = Application.StartupPath + "\\Default.xslt";
            if (!File.Exists(xsltFile))
                xsltFile = "";

            // Set on XMLHelper itself, so this shared value is assigned just before the build that
            // follows.
            XMLHelper.xPat = 1454;
            XmlDocument doc = XMLHelper.XMLOlustur(eFatura, xsltFile);
            // The file name is appended directly to dir, so a non-empty dir must end with a path
            // separator. With an empty dir nothing is saved, but the XML is still returned.
            if (dir != "") doc.Save(dir + efatnr + ".uxml");

            return doc.InnerXml;
        }

        public void Arsivle(string fileName, string Tipi = "Giden")
        {

            /* Creating an instance of the XmlDocument class. */
            XmlDocument myXML = new XmlDocument();
            //xml nesnesi

            /* Loading the xml file. */
            myXML.Load(fileName);

            // The UUID node must hold GUID text; otherwise the Guid constructor throws before any
            // database is touched.
            Guid UUID = new Guid(Utils.innerText(XMLHelper.SelectSingleNode(myXML.DocumentElement, "UUID")));

            ArsivDB adb = new ArsivDB();
            // The archive connection string comes from the exe ini, with a built-in string used
            // when that entry is empty.
            adb.Database.Connection.ConnectionString = Utils.ReadExeIni("eFatura", "Arsiv ConStr", "");
            if (adb.Database.Connection.ConnectionString == "") adb.Database.Connection.ConnectionString = @"Data Source=arsiv.example;Initial Catalog=EFATURA_ARSIV;Persist Security Info=True;User ID=sa;Password=YOUR_PASSWORD";
            string firma = Utils.innerText(XMLHelper.SelectSingleNode(myXML.DocumentElement, "AccountingCustomerParty/Party/PartyName/Name"));
            // The customer name is cut to 50 characters before it is stored in VERITABANI.
            if (firma.Length > 50) firma = firma.Substring(0, 50);

            // Column mapping as written: the customer's id goes to TABLOADI and its name to
            // VERITABANI, while the supplier's name and id go to FIRMAADI and VDNO. SUNUCU stores
            // Tipi, which defaults to Giden.
            EFATURA kayit = new EFATURA
            {
                ID = Guid.NewGuid(),
                SUNUCU = Tipi,
                TABLOADI = Utils.innerText(XMLHelper.SelectSingleNode(myXML.DocumentElement, "AccountingCustomerParty/Party/PartyIdentification/ID")),
                VERITABANI = firma,
                FIRMAADI = Utils.innerText(XMLHelper.SelectSingleNode(myXML.DocumentElement, "AccountingSupplierParty/Party/PartyName/Name")),
                VDNO = Utils.innerText(XMLHelper.SelectSingleNode(myXML.DocumentElement, "AccountingSupplierParty/Party/PartyIdentification/ID")),
                TARIH = DateTime.Now,
                UUID = UUID,
                XML = myXML.InnerXml

            };
            // The archive database gets a new row on every call, even for a UUID it already holds.
            adb.EFATURA.Add(kayit);
            adb.SaveChanges();
            adb.Dispose();
            // A second context points the same EFATURA set at the ETS connection string; this copy
            // is kept unique by UUID.
            adb = new ArsivDB();
            adb.Database.Connection.ConnectionString = Utils.EtsConStr;

            // Any row with the same UUID is removed, and the new one is added in the same
            // SaveChanges, so the ETS copy is replaced rather than duplicated. The record's ID
            // matches the one written to the archive.
            EFATURA eski = adb.EFATURA.Where(x => x.UUID == kayit.UUID).FirstOrDefault();
            if (eski != null) adb.EFATURA.Remove(eski);
            adb.EFATURA.Add(kayit);
            adb.SaveChanges();
            adb.Dispose();

        }
    }
}
