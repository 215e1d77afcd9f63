/*
 * Checks the import of supplier e-invoices and the incoming page. Helpers write UBL-TR invoices
 * with the program's own XMLHelper, edit them into two-rate and line-discount cases, and pack them
 * into nested zip envelopes. Hazirla seeds branches and counters and opens the program itself. Al
 * then answers the file dialog, the selection list and the progress window as the import shows
 * them, and Satirlar reads the stored rows back as one string. The stylesheet copy under the
 * program folder and the temp unpack folder outlive a test, so the helpers remove them. The
 * Filtrele and double-click tests instead insert FATURA rows directly and read bsGelen or the
 * viewer form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using eFaturaPortal;
using ma3api_xmlsignature_test;
using NUnit.Framework;

namespace eFatura.Tests
{
    /// <summary>Incoming invoices: "XML E-Fatura Al", Filtrele and double click on the incoming page.</summary>
    [TestFixture]
    public class IncomingTests
    {
        /// <summary>
        /// The supplier's tax number in every generated invoice, and the file name of the
        /// stylesheet copy.
        /// </summary>
        const string Tedarikci = "9876543210";
        /// <summary>
        /// Flags for the reflection into private members of Mono's FileDialog and of XMLEFaturaAl.
        /// </summary>
        const BindingFlags Gizli = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// Where the import is expected to copy the supplier's stylesheet. It sits under the
        /// program folder, shared by all tests, so it is deleted before each import and after the
        /// tests that check it.
        /// </summary>
        static readonly string XsltKopyasi = Path.Combine(Application.StartupPath, "xslts", Tedarikci + ".xslt");

        /// <summary>The supplier's stylesheet: shows the invoice type; over 100 bytes, so the viewer takes it.</summary>
        const string Xslt = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:output method=\"text\"/>"
            + "<xsl:template match=\"/\">Tedarikçi görünümü: <xsl:value-of select=\"//*[local-name()='InvoiceTypeCode']\"/></xsl:template></xsl:stylesheet>";

        /// <summary>
        /// The supplier's UBL-TR invoice ad.xml in dir to the customer tax number vkn: two lines (600 and 400, 10% VAT) and a header
        /// discount; with xslt true the stylesheet is embedded and also sent beside it as ad.xslt.
        /// </summary>
        static string Fatura(string dir, string ad, string vkn, double indirim = 100, bool xslt = false)
        {
            Directory.CreateDirectory(dir);
            // An empty path goes to XMLOlustur when no stylesheet is wanted; otherwise the
            // stylesheet file is written first, so it exists when the invoice is built.
            string xsltYolu = xslt ? Path.Combine(dir, ad + ".xslt") : "";
            if (xslt) File.WriteAllText(xsltYolu, Xslt);
            // oran spreads the header discount over the lines by their share. With indirim 100 it
            // is 0.9, so the 600 line gets applied amount 540 and VAT 54, and the 400 line gets
            // VAT 36. The total of 90 matches KdvTutar (900 / 10), with payable 990.
            double oran = (1000 - indirim) / 1000;
            // Each line has quantity 2, so its unit price is half its amount: 300 and 200, the
            // BFIYAT values checked after import.
            Func<string, double, FATURADETAY> satir = (a, t) => new FATURADETAY
            {
                Aciklama = a, Adet = 2, Birim = "NIU", BirimFiyat = t / 2, AraToplam = t, KdvOran = 10, KdvTutar = t * oran / 10,
                KdvDagilim = new[] { new KDVDAGILIM { Adi = "KDV", Kodu = "0015", KdvTutari = t * oran / 10, Orani = 10, SiraNo = 1, UygulananTutar = t * oran } }
            };
            var f = new ma3api_xmlsignature_test.FATURA
            {
                FaturaTur = "SATIS", FaturaTipi = "TEMELFATURA", Tarih = new DateTime(2024, 3, 15), EFaturaNo = ad, UUID = Guid.NewGuid(),
                FirmaBilgi = new FIRMABILGI { Unvani = "Tedarik A.Ş.", VergiNosu = Tedarikci, VergiDairesi = "Kadıköy", Ilce = "Kadıköy", Cadde = "Bağdat Cd", Bina = "Deniz Apt",
                    BinaNo = "5", KapiNo = "3", PostaKodu = "34710", Sehir = "İstanbul", Ulke = "Türkiye", EMail = "satis@tedarik.example" },
                FirmaUnvani = "Deniz Otel", VergiNumarasi = vkn, VergiDairesi = "Antalya", Doviz = "TL", FaturaDovizi = "TL", DovizKuru = 1,
                Toplam = 1000, Indirim = indirim, NetToplam = 1000 - indirim, KdvTutar = (1000 - indirim) / 10, GenelToplam = (1000 - indirim) * 1.1,
                FaturaDetay = new[] { satir("Temizlik malzemesi", 600), satir("Havlu", 400) }
            };
            string yol = Path.Combine(dir, ad + ".xml");
            XMLHelper.XMLOlustur(f, xsltYolu).Save(yol);
            return yol;
        }

        /// <summary>
        /// Fatura's invoice to branch 1 of type tur, without header discount, made two-rate: line 1 (600) at 20% with a 10% line
        /// discount (60, net 540), line 2 (400) at 10%; the whole VAT 148 (the first rate's subtotal still says 100), payable 1088.
        /// </summary>
        static string IkiOranli(string dir, string ad, string tur)
        {
            // Built with no header discount, so oran is 1 and the line VATs start at 60 and 40.
            string yol = Fatura(dir, ad, "1111111111", 0);
            var d = new System.Xml.XmlDocument();
            d.Load(yol);
            Func<string, System.Xml.XmlNode> n = y => XMLHelper.SelectSingleNode(d.DocumentElement, y, "");
            n("InvoiceTypeCode").InnerText = tur;
            n("TaxTotal/TaxAmount").InnerText = "148.00";
            n("LegalMonetaryTotal/AllowanceTotalAmount").InnerText = "60.00";
            n("LegalMonetaryTotal/PayableAmount").InnerText = "1088.00";
            n("InvoiceLine/TaxTotal/TaxSubtotal/Percent").InnerText = "20";
            n("InvoiceLine/LineExtensionAmount").InnerText = "540.00";
            n("InvoiceLine").InnerXml += "<cac:AllowanceCharge><cbc:ChargeIndicator>false</cbc:ChargeIndicator>"
                + "<cbc:MultiplierFactorNumeric>0.1</cbc:MultiplierFactorNumeric><cbc:Amount currencyID=\"TRY\">60.00</cbc:Amount></cac:AllowanceCharge>";
            d.Save(yol);
            return yol;
        }

        /// <summary>IkiOranli's invoice of type SATIS with its first line at 0%: the whole VAT is line 2's 40.</summary>
        static string IlkSatirKdvsiz(string dir, string ad)
        {
            string yol = IkiOranli(dir, ad, "SATIS");
            var d = new System.Xml.XmlDocument();
            d.Load(yol);
            XMLHelper.SelectSingleNode(d.DocumentElement, "InvoiceLine/TaxTotal/TaxSubtotal/Percent", "").InnerText = "0";
            XMLHelper.SelectSingleNode(d.DocumentElement, "TaxTotal/TaxAmount", "").InnerText = "40.00";
            d.Save(yol);
            return yol;
        }

        static string Zip(string yol, params string[] dosyalar)
        {
            // ZipFile.Open in Create mode makes a new archive and fails if the file already
            // exists; entries take only the file name, so the archive holds no folders.
            using (ZipArchive z = ZipFile.Open(yol, ZipArchiveMode.Create))
                foreach (string d in dosyalar) z.CreateEntryFromFile(d, Path.GetFileName(d));
            return yol;
        }

        /// <summary>
        /// The invoices a supplier sends: one .xml to branch 2 with its .xslt beside it, and a .zip holding an invoice to branch 1 and
        /// a .zip with an invoice to a tax number no branch has. Branches 1 and 2, counters for accounts and invoices; then the program is opened.
        /// </summary>
        static string[] Hazirla(Portal p, string hesapSayaci, double indirim = 100)
        {
            Portal.Sql(p.Ets, "INSERT INTO SUBELER (SUBEADI, SUBEVDNO) VALUES ('Merkez', '1111111111'), ('Kemer', '2222222222')");
            // The counter named by hesapSayaci starts at 100, the id the new supplier account is
            // expected to get, and FATURA starts at 500.
            Portal.Sql(p.Ets, "INSERT INTO SAYACLAR VALUES (@p0, 100), ('FATURA', 500)", hesapSayaci);
            string gelen = Path.Combine(p.Dir, "gelen"), zarf = Path.Combine(p.Dir, "zarf");
            string xml = Fatura(gelen, "GIB2024000000001", "2222222222", xslt: true);
            // Each Fatura call runs before its Zip and creates the folder the archive goes into;
            // zarf/ic also makes zarf.
            string ic = Zip(Path.Combine(zarf, "ic.zip"), Fatura(Path.Combine(zarf, "ic"), "GIB2024000000003", "5555555555"));
            // This invoice keeps the requested header discount, so the selection-list test sees
            // 100.25 on it; the inner zip rides inside the outer one.
            string zip = Zip(Path.Combine(gelen, "zarf.zip"), Fatura(zarf, "GIB2024000000002", "1111111111", indirim), ic);
            // A copy left from an earlier run is deleted, so a copy found after the import shows
            // this run wrote it.
            if (File.Exists(XsltKopyasi)) File.Delete(XsltKopyasi);
            p.SaveDefinitions();
            p.Open();
            return new[] { xml, zip };
        }

        /// <summary>
        /// Clicks "XML E-Fatura Al", picks file in the open dialog as its user does (name typed, Open clicked), answers the
        /// selection list with liste (its rows go to listelenen); returns what the progress window showed at the end.
        /// </summary>
        static string Al(Portal p, string file, DialogResult liste, List<FaturaSec> listelenen = null)
        {
            // bilgi is overwritten each time a progress window passes through Answer, so it ends
            // as the last text shown, or null if none was shown.
            string bilgi = null;
            bool secildi = false;
            // Mono's dialog opens in the folder it last used (~/.mono/mwf_config), which may be gone.
            var od = p.Item<OpenFileDialog>("OD");
            od.InitialDirectory = Path.GetDirectoryName(file);
            p.Answer = (f, t) =>
            {
                if (t.StartsWith("DialogForm: Gelen Fatura"))
                {
                    // Answered once: shown again after one of Mono's messages, it is cancelled.
                    if (secildi) { f.DialogResult = DialogResult.Cancel; return true; }
                    secildi = true;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Gizli).GetValue(od)).Text = file;
                    var ac = (Button)typeof(FileDialog).GetField("openSaveButton", Gizli).GetValue(od);
                    f.BeginInvoke((Action)ac.PerformClick);
                    return true;
                }
                if (f is FaturaSecList)
                {
                    // The list's rows are copied out of its BindingSource before the answer closes
                    // it.
                    if (listelenen != null) listelenen.AddRange((List<FaturaSec>)((FaturaSecList)f).bs.DataSource);
                    f.DialogResult = liste;
                    return true;
                }
                if (f is ProgressWindow) bilgi = ((ProgressWindow)f).txtInfo.Text;
                return false;
            };
            // The program unpacks envelopes under the temp folder's e-Fatura and leaves them there: the test's are removed.
            string acilan = Path.Combine(Path.GetTempPath(), "e-Fatura");
            // Folders already present are recorded before the click, so only those the import
            // creates are deleted after it.
            string[] once = Directory.Exists(acilan) ? Directory.GetDirectories(acilan) : new string[0];
            p.Click("mnuXMLAc");
            if (Directory.Exists(acilan)) foreach (string d in Directory.GetDirectories(acilan).Except(once)) Directory.Delete(d, true);
            return bilgi;
        }

        static string Satirlar(string db, string sql)
        {
            // group_concat joins column x of every row with spaces, so two rows a and b give "a
            // b". No rows give NULL, which Convert.ToString turns into an empty string.
            return Convert.ToString(Portal.Scalar(db, "SELECT group_concat(x, ' ') FROM (" + sql + ")"));
        }

        [Test]
        public void XMLEFaturaAl_v4_SecimListesiyleAlir()
        {
            using (var p = new Portal())
            {
                string[] dosya = Hazirla(p, "MUH_HESAP");
                // The zip is taken first: its branch-1 invoice is imported, and the inner zip's
                // invoice to 5555555555 is reported as having no branch.
                StringAssert.Contains("5555555555 nolu vergi numarasına karşılık gelen bir şube tanımı yok.", Al(p, dosya[1], DialogResult.OK));
                Al(p, dosya[0], DialogResult.OK);
                // A second import of the same file is refused as already stored.
                StringAssert.Contains("GIB2024000000001 numaralı fatura zaten kayıtlı.", Al(p, dosya[0], DialogResult.OK));

                // One account row serves all imports from the supplier, with id 100 from the
                // counter and the address built from its parts.
                Assert.AreEqual("100|Tedarik A.Ş.|Kadıköy Bağdat Cd Deniz Apt BİNA NO:5 KAPI NO :3 PK:34710 ", Satirlar(p.Ets, "SELECT HESAPID || '|' || UNVANI || '|' || ADRES1 x FROM MUH_HESAP"));
                // FATID order puts the zip's invoice (branch 1) before the lone xml's (branch 2);
                // each has total 1000, grand total 990 and discount 100.
                Assert.AreEqual("GIB2024000000002:1:100:61:1:2024-03-15 00:00:00:1000.0:990.0:100.0:100.0 GIB2024000000001:2:100:61:1:2024-03-15 00:00:00:1000.0:990.0:100.0:100.0",
                    Satirlar(p.Ets, "SELECT EFATNO || ':' || SUBEID || ':' || FISHESAPID || ':' || FISTURID || ':' || EFATURADURUM || ':' || TARIH || ':' || TOPLAM || ':' || GTOPLAM || ':' || SIND || ':' || KDV x FROM FATURA ORDER BY FATID"));
                // Two lines per invoice, with unit prices 600/2 and 400/2, and the NIU unit stored
                // as Adet.
                Assert.AreEqual("Temizlik malzemesi:2.0:Adet:300.0 Havlu:2.0:Adet:200.0 Temizlik malzemesi:2.0:Adet:300.0 Havlu:2.0:Adet:200.0",
                    Satirlar(p.Ets, "SELECT ACIKLAMA || ':' || ADET || ':' || FBIRIM || ':' || BFIYAT x FROM FATISL ORDER BY FATISLID"));
                Assert.AreEqual(4L, Portal.Scalar(p.Arsiv, "SELECT count(*) FROM EFATURA WHERE SUNUCU = 'Gelen'"));
                Assert.AreEqual(3L, Portal.Scalar(p.Ets, "SELECT count(*) FROM EFATURA"));
                // The embedded stylesheet is copied unchanged under the supplier's tax number.
                Assert.AreEqual(Xslt, File.ReadAllText(XsltKopyasi));
                File.Delete(XsltKopyasi);
            }
        }

        [Test]
        public void XMLEFaturaAl_v3_ListesizAlir()
        {
            using (var p = new Portal(true))
            {
                string[] dosya = Hazirla(p, "ETS_CARI");
                StringAssert.Contains("5555555555 nolu vergi numarasına karşılık gelen bir şube tanımı yok.", Al(p, dosya[1], DialogResult.OK));
                Al(p, dosya[0], DialogResult.OK);
                StringAssert.Contains("GIB2024000000001 numaralı fatura zaten kayıtlı.", Al(p, dosya[0], DialogResult.OK));

                // The V3 layout imports with no selection list shown.
                Assert.IsFalse(p.Seen.Any(s => s.StartsWith("FaturaSecList")));
                // The supplier goes into ETS_CARI with id 100 from its counter.
                Assert.AreEqual("100:9876543210", Satirlar(p.Ets, "SELECT CARIID || ':' || VDNO x FROM ETS_CARI"));
                // V3 stores the type name ALIŞ and the grand total 990; FATISL gets two lines from
                // each of the two invoices.
                Assert.AreEqual("GIB2024000000002:1:100:ALIŞ:990.0 GIB2024000000001:2:100:ALIŞ:990.0",
                    Satirlar(p.Ets, "SELECT EFATNO || ':' || SUBEID || ':' || CARIID || ':' || TURADI || ':' || GTOPLAM x FROM FATURA ORDER BY FATID"));
                Assert.AreEqual(4L, Portal.Scalar(p.Ets, "SELECT count(*) FROM FATISL"));
                Assert.AreEqual(4L, Portal.Scalar(p.Arsiv, "SELECT count(*) FROM EFATURA WHERE SUNUCU = 'Gelen'"));
                Assert.IsTrue(File.Exists(XsltKopyasi));
                File.Delete(XsltKopyasi);
            }
        }

        /// <summary>Under Turkish regional settings ("," decimals) the list reads the UBL amounts ("." decimals); Cancel imports nothing.</summary>
        [Test]
        public void SecimListesi_NoktaliTutarlarVeIndirim_IptalHicbirSeyAlmaz()
        {
            // The culture is restored in finally, so a failure cannot leave tr-TR set for later
            // tests.
            CultureInfo eski = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            try
            {
                using (var p = new Portal())
                {
                    string[] dosya = Hazirla(p, "MUH_HESAP", 100.25);
                    var liste = new List<FaturaSec>();
                    // Cancelling the list, after it has shown both of the zip's invoices, aborts
                    // the whole import.
                    StringAssert.Contains("İşlem iptal edildi.", Al(p, dosya[1], DialogResult.Cancel, liste));

                    Assert.AreEqual(new[] { "GIB2024000000002", "GIB2024000000003" }, liste.Select(x => x.FaturaNo).OrderBy(x => x).ToArray());
                    FaturaSec s = liste.First(x => x.FaturaNo == "GIB2024000000002");
                    Assert.AreEqual("Tedarik A.Ş.", s.FirmaÜnvanı);
                    Assert.AreEqual(Tedarikci, s.VKNo);
                    Assert.AreEqual(new DateTime(2024, 3, 15), s.Tarih);
                    // With indirim 100.25 the net is 899.75, so VAT 89.975 and payable 989.725 are
                    // read rounded as 89.98 and 989.73. The discount then works out as 1000 −
                    // (989.73 − 89.98) = 100.25.
                    Assert.AreEqual(new[] { 1000, 89.98, 989.73 }, new[] { s.Tutar, s.KdvTutar, s.GenelToplam });
                    // total − (payable − VAT)
                    Assert.AreEqual(100.25, s.İndirim, 1e-9);
                    // Nothing reaches the invoice, account or archive tables after the cancel.
                    Assert.AreEqual(0L, Portal.Scalar(p.Ets, "SELECT count(*) FROM FATURA"));
                    Assert.AreEqual(0L, Portal.Scalar(p.Ets, "SELECT count(*) FROM MUH_HESAP"));
                    Assert.AreEqual(0L, Portal.Scalar(p.Arsiv, "SELECT count(*) FROM EFATURA"));
                }
            }
            finally { Thread.CurrentThread.CurrentCulture = eski; }
        }

        [Test]
        public void IkiOranliSatirIndirimli_v3TutarlariVeFaturaTurleri()
        {
            using (var p = new Portal(true))
            {
                // Hazirla is used for its branches, counters and opening; its returned files are
                // not imported here.
                Hazirla(p, "ETS_CARI");
                string gelen = Path.Combine(p.Dir, "iki");
                // Three invoices in one zip; the lowest FATID is expected on GIB2024000000010, the
                // first entry.
                Al(p, Zip(Path.Combine(p.Dir, "iki.zip"), IkiOranli(gelen, "GIB2024000000010", "TEVKIFAT"), IkiOranli(gelen, "GIB2024000000011", "IADE"),
                    IlkSatirKdvsiz(gelen, "GIB2024000000012")), DialogResult.OK);

                IkiOranliTutarlar(p);
                // TEVKIFAT and SATIS come in as ALIŞ, and IADE as SATIŞ İADE.
                Assert.AreEqual("GIB2024000000010:ALIŞ GIB2024000000011:SATIŞ İADE GIB2024000000012:ALIŞ", Satirlar(p.Ets, "SELECT EFATNO || ':' || TURADI x FROM FATURA ORDER BY EFATNO"));
                IlkSatirKdvsizTutar(p);
            }
        }

        /// <summary>The first imported invoice is IkiOranli's: gross amounts, the line discount taken once.</summary>
        static void IkiOranliTutarlar(Portal p)
        {
            const string ilk = " WHERE FATID = (SELECT min(FATID) FROM FATURA)";
            // The total of 1000 is before the line discount; SIND carries the 60 once, and VAT 148
            // and payable 1088 are as the document states.
            Assert.AreEqual("1000.0:60.0:148.0:1088.0", Satirlar(p.Ets, "SELECT TOPLAM || ':' || SIND || ':' || round(KDV, 2) || ':' || GTOPLAM x FROM FATURA" + ilk));
            Assert.AreEqual("600.0:300.0:10.0:60.0:20.0 400.0:200.0:0.0:0.0:10.0",
                Satirlar(p.Ets, "SELECT ARATOPLAM || ':' || BFIYAT || ':' || SATIRIND || ':' || SATIRINDT || ':' || KDV x FROM FATISL" + ilk + " ORDER BY FATISLID"));
        }

        /// <summary>The list shows the whole VAT of a two-rate invoice and the discount derived from it; v4 stores the amounts v3 does.</summary>
        [Test]
        public void SecimListesi_IkiOranliKdvVeIndirim_v4Tutarlari()
        {
            using (var p = new Portal())
            {
                Hazirla(p, "MUH_HESAP");
                var liste = new List<FaturaSec>();
                // A lone xml yields a single list row; its VAT is the document's whole 148 and its
                // discount 60 = 1000 − (1088 − 148).
                Al(p, IkiOranli(Path.Combine(p.Dir, "iki"), "GIB2024000000010", "SATIS"), DialogResult.OK, liste);
                Assert.AreEqual(148, liste.Single().KdvTutar, 1e-9);
                Assert.AreEqual(60, liste.Single().İndirim, 1e-9);
                // No invoice was imported earlier in this test, so the lowest FATID is this one,
                // and V4 must store the same amounts as V3.
                IkiOranliTutarlar(p);
                // The 0% variant goes in the same folder under another number; its stored VAT must
                // be 40.
                Al(p, IlkSatirKdvsiz(Path.Combine(p.Dir, "iki"), "GIB2024000000012"), DialogResult.OK);
                IlkSatirKdvsizTutar(p);
            }
        }

        /// <summary>The document's VAT stands in only for lines that carry none at all, not for a first line at 0%.</summary>
        static void IlkSatirKdvsizTutar(Portal p)
        {
            Assert.AreEqual("40.0", Satirlar(p.Ets, "SELECT round(KDV, 2) x FROM FATURA WHERE EFATNO = 'GIB2024000000012'"));
        }

        /// <summary>Cancelling the file dialog before anything was imported in the run imports nothing and shows no error.</summary>
        [Test]
        public void DosyaSecimiIptal_HicbirSeyAlmaz()
        {
            using (var p = new Portal())
            {
                Hazirla(p, "MUH_HESAP");
                // processWindow is a static of Utils; clearing it gives the cancel the state of a
                // run in which nothing was imported yet.
                Utils.processWindow = null;
                // Only the open dialog is answered, with Cancel; comparing the assignment's result
                // with Cancel makes the answer true for that dialog, and other forms get false.
                p.Answer = (f, t) => t.StartsWith("DialogForm: Gelen Fatura") && (f.DialogResult = DialogResult.Cancel) == DialogResult.Cancel;
                Assert.DoesNotThrow(() => p.Click("mnuXMLAc"));
                Assert.AreEqual(0L, Portal.Scalar(p.Ets, "SELECT count(*) FROM FATURA"));
            }
        }

        /// <summary>The supplier address line: present parts only, in their order, each followed by a space; the date as yyyy.MM.dd.</summary>
        [Test]
        public void Okuyucular_AdresVeTarih()
        {
            var x = new XMLEFaturaAl();
            // cbc and cac are bound to made-up namespace URIs, so the readers have to find these
            // elements without the UBL namespaces.
            x.LoadXML("<Invoice xmlns:cbc=\"c\" xmlns:cac=\"a\"><cbc:IssueDate>2024-03-05</cbc:IssueDate><cac:AccountingSupplierParty><cac:Party><cac:PostalAddress>"
                + "<cbc:Room>3</cbc:Room><cbc:StreetName>Atatürk Cd</cbc:StreetName><cbc:PostalZone>07100</cbc:PostalZone><cbc:CityName>Antalya</cbc:CityName>"
                + "</cac:PostalAddress></cac:Party></cac:AccountingSupplierParty></Invoice>");
            // GetAdres1, GetAdres3 and GetTarih are private, parameterless and return strings;
            // they are called by reflection on the loaded document.
            Func<string, string> oku = m => (string)typeof(XMLEFaturaAl).GetMethod(m, Gizli).Invoke(x, null);
            // Street first, then the room as KAPI NO :3, then the postal zone, each followed by a
            // space.
            Assert.AreEqual("Atatürk Cd KAPI NO :3 PK:07100 ", oku("GetAdres1"));
            // The city with a slash after it, and nothing more for this address.
            Assert.AreEqual("Antalya/", oku("GetAdres3"));
            // IssueDate 2024-03-05 becomes 2024.03.05.
            Assert.AreEqual("2024.03.05", oku("GetTarih"));
        }

        static void Fatura(Portal p, int fatId, int sube, int tur, string tarih, int durum, string efatNo = null)
        {
            // Inserts a FATURA row straight into ETS with a fixed title, tax office, account 7 and
            // amounts 500/50/550; a null efatNo stores NULL.
            Portal.Sql(p.Ets, "INSERT INTO FATURA (FATID, SUBEID, FISTURID, FISHESAPID, TARIH, EFATURADURUM, EFATNO, UNVANI, VD, VDNO, TOPLAM, KDV, GTOPLAM, UUID) "
                + "VALUES (@p0, @p1, @p2, 7, @p3, @p4, @p5, 'Tedarik A.Ş.', 'Kadıköy', @p6, 500, 50, 550, @p7)", fatId, sube, tur, tarih, durum, efatNo, Tedarikci, Guid.NewGuid().ToString());
        }

        static int[] Listele(Portal p)
        {
            // Sets the period to 1–31 March 2024 through the ribbon editors, clicks the incoming
            // filter and returns the FATIDs bound to bsGelen.
            p.Item<DevExpress.XtraBars.BarEditItem>("mnuBaslangic").EditValue = new DateTime(2024, 3, 1);
            p.Item<DevExpress.XtraBars.BarEditItem>("mnuBitis").EditValue = new DateTime(2024, 3, 31);
            p.Click("mnuFiltre2");
            return ((IEnumerable<WV_EFATURA_ALIS>)p.Item<BindingSource>("bsGelen").DataSource).Select(x => x.FATID).ToArray();
        }

        [Test]
        public void Filtrele_GelenSayfasi()
        {
            using (var p = new Portal())
            {
                Portal.Sql(p.Ets, "INSERT INTO SUBELER (SUBEADI, SUBEVDNO) VALUES ('Merkez', '1111111111'), ('Kemer', '2222222222')");
                Fatura(p, 1, 1, 51, "2024-03-01 00:00:00", 1);
                Fatura(p, 2, 1, 61, "2024-03-10 00:00:00", 1);
                Fatura(p, 3, 1, 54, "2024-03-10 00:00:00", 1);
                Fatura(p, 4, 1, 64, "2024-03-31 00:00:00", 1);
                Fatura(p, 5, 1, 52, "2024-03-10 00:00:00", 1);
                Fatura(p, 6, 1, 61, "2024-03-10 00:00:00", 0);
                Fatura(p, 7, 1, 61, "2024-04-01 00:00:00", 1);
                Fatura(p, 8, 2, 61, "2024-03-10 00:00:00", 1);
                p.SaveDefinitions();
                p.Open();
                // Rows 1 to 4 are branch-1, state-1 invoices in March, including its first and
                // last days, with types 51, 61, 54 and 64. Row 5 is left out by type 52, 6 by
                // state 0, 7 by its April date and 8 by branch 2.
                CollectionAssert.AreEquivalent(new[] { 1, 2, 3, 4 }, Listele(p));
            }
        }

        /// <summary>An archived invoice is shown from its archive copy through its own XSLT, one not archived is rebuilt; both as ALIS.</summary>
        [Test]
        public void CiftTiklama_ArsivdenYaDaYenidenOlusturarakGosterir()
        {
            using (var p = new Portal())
            {
                Portal.Sql(p.Ets, "INSERT INTO SUBELER (SUBEADI, SUBEVDNO, SUBEVD, YAZUNVANI, ADRES1, IL, ILCE) VALUES ('Merkez', '1111111111', 'Antalya', 'Deniz Otel', 'Sahil Yolu 5', 'Antalya', 'Kemer')");
                // The xml text of an invoice with an embedded stylesheet, stored below as the
                // archive copy of FATID 1.
                string xml = File.ReadAllText(Fatura(Path.Combine(p.Dir, "gelen"), "GIB2024000000001", "1111111111", xslt: true));
                Fatura(p, 1, 1, 61, "2024-03-15 00:00:00", 1, "GIB2024000000001");
                Fatura(p, 2, 1, 51, "2024-03-16 00:00:00", 1, "ABC2024000000002");
                // Only FATID 1 gets an EFATURA row with its XML, linked by the UUID copied from
                // FATURA; FATID 2 has none.
                Portal.Sql(p.Ets, "INSERT INTO EFATURA (ID, UUID, FIRMAADI, VDNO, SUNUCU, XML) SELECT @p0, UUID, UNVANI, VDNO, 'Gelen', @p1 FROM FATURA WHERE FATID = 1", Guid.NewGuid().ToString(), xml);
                // FATID 2 gets one line, Havlu, so the rebuilt view has a line to show.
                Portal.Sql(p.Ets, "INSERT INTO FATISL (FATID, STOKID, ACIKLAMA, KDV, ADET, BFIYAT, FBIRIM) VALUES (2, -1, 'Havlu', 10, 5, 100, 'Adet')");
                p.SaveDefinitions();
                p.Open();
                p.Item<DevExpress.XtraBars.Ribbon.RibbonControl>("ribbon").SelectedPage = p.Item<DevExpress.XtraBars.Ribbon.RibbonPage>("pageGelen");
                int[] satirlar = Listele(p);
                var grid = p.Item<DevExpress.XtraGrid.GridControl>("gridGelen").Controls.OfType<DataGridView>().Single();
                var goster = new List<string>();
                foreach (int fatId in new[] { 1, 2 })
                {
                    // The focused row handle is the invoice's index in the bound list, which
                    // assumes the grid shows rows in that order.
                    p.Item<DevExpress.XtraGrid.Views.Grid.GridView>("gridView2").FocusedRowHandle = Array.IndexOf(satirlar, fatId);
                    // OnDoubleClick is protected; invoking it by reflection raises the grid's
                    // DoubleClick as a user's double click would.
                    typeof(Control).GetMethod("OnDoubleClick", Gizli).Invoke(grid, new object[] { EventArgs.Empty });
                    // The viewer just opened is the last FFaturaGoster; its caption and text are
                    // kept, and it is closed before the next row.
                    Form f = Application.OpenForms.OfType<FFaturaGoster>().Last();
                    goster.Add(f.Text + "\n" + f.Controls.OfType<RichTextBox>().Single().Text);
                    f.Close();
                }
                // The archived invoice is shown as its stylesheet's text output, with type ALIS.
                Assert.AreEqual("GIB2024000000001 Numaralı Fatura\nTedarikçi görünümü: ALIS", goster[0]);
                StringAssert.StartsWith("ABC2024000000002 Numaralı Fatura\n", goster[1]);
                StringAssert.Contains("Fatura Tipi\tALIS", goster[1]);
                StringAssert.Contains("Havlu\t", goster[1]);
            }
        }
    }
}
