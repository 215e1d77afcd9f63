/*
 * Checks that XMLHelper.XMLOlustur turns a filled FATURA into an invoice document whose key fields
 * can be read back by element path. The test builds a two-line hotel invoice, one line with a
 * withholding, and writes a minimal stylesheet to a temp file. It then asserts identifiers, dates,
 * codes, parties, tax totals, the line count, an empty extension content and the embedded
 * stylesheet. A second call with an empty stylesheet path must produce no attachment.
 */
using System;
using System.IO;
using System.Xml;
using ma3api_xmlsignature_test;
using NUnit.Framework;

namespace eFatura.Tests
{
    [TestFixture]
    public class UblTests
    {
        /// <summary>
        /// Returns the inner text of the first node matched by the path under the document element,
        /// or null when nothing matches.
        /// </summary>
        static string Oku(XmlDocument d, string yol)
        {
            XmlNode n = XMLHelper.SelectSingleNode(d.DocumentElement, yol, "");
            return n == null ? null : n.InnerText;
        }

        /// <summary>
        /// Builds a one-unit line where VAT is ara*oran/100 and withholding is that VAT times
        /// tevOran/100. For example, ("Konaklama", 1000, 10, 50) gives VAT 100 and withholding 50,
        /// while ("Minibar", 100, 20, 0) gives VAT 20 and no withholding.
        /// </summary>
        static FATURADETAY Satir(string ad, double ara, double oran, double tevOran)
        {
            double kdv = ara * oran / 100;
            // The breakdown array has room for a second entry only when there is a withholding.
            var d = new FATURADETAY { Aciklama = ad, Adet = 1, Birim = "NIU", BirimFiyat = ara, AraToplam = ara, KdvOran = oran, KdvTutar = kdv, TevkifatOran = tevOran, TevkifatTutar = kdv * tevOran / 100, KdvDagilim = new KDVDAGILIM[tevOran > 0 ? 2 : 1] };
            d.KdvDagilim[0] = new KDVDAGILIM { Adi = "KDV", Kodu = "0015", KdvSizlikNedeni = "", KdvTutari = kdv, Orani = oran, SiraNo = 1, UygulananTutar = ara };
            // The withholding entry is applied to the VAT amount, not to the net amount.
            if (tevOran > 0) d.KdvDagilim[1] = new KDVDAGILIM { Adi = "KDV TEVKİFAT", Kodu = "9015", KdvSizlikNedeni = "", KdvTutari = d.TevkifatTutar, Orani = tevOran, SiraNo = 2, UygulananTutar = kdv };
            return d;
        }

        [Test]
        public void XMLOlustur_ReadersFindTheInvoice()
        {
            // Filled as FMain.CreateXML fills it for a hotel invoice: firm from the branch row, customer, lines with VAT and a withholding, a branch.
            var f = new FATURA
            {
                FaturaTur = "SATIS", FaturaTipi = "TEMELFATURA", Tarih = new DateTime(2024, 3, 15), EFaturaNo = "FYS2024000000042", FaturaNo = "A1",
                FirmaBilgi = new FIRMABILGI { Unvani = "Deniz Otel A.Ş.", VergiNosu = "1234567890", VergiDairesi = "Antalya", Cadde = "Sahil Yolu 5", Sehir = "Antalya", Ilce = "Muratpaşa", Ulke = "Türkiye", WEB = "www.otel.example" },
                SubeBilgi = new SUBEBILGI { Unvani = "Kemer Şubesi", Sehir = "Antalya", Ilce = "Kemer", Ulke = "Türkiye" },
                FirmaUnvani = "Ahmet Yılmaz", VergiNumarasi = "12345678901", VergiDairesi = "Konyaaltı", Cadde = "Lara Cd. 3", Doviz = "TRL", FaturaDovizi = "TL", DovizKuru = 1,
                Toplam = 1100, NetToplam = 1100, KdvTutar = 120, GenelToplam = 1170, UUID = Guid.NewGuid(),
                FaturaDetay = new[] { Satir("Konaklama", 1000, 10, 50), Satir("Minibar", 100, 20, 0) }
            };
            string xslt = Path.GetTempFileName();
            try
            {
                File.WriteAllText(xslt, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"/>");
                XmlDocument d = new XmlDocument();
                // Reparses the produced XML text so the assertions run against a fresh document.
                d.LoadXml(XMLHelper.XMLOlustur(f, xslt).InnerXml);

                Assert.AreEqual("FYS2024000000042", Oku(d, "ID"));
                Assert.AreEqual(f.UUID, new Guid(Oku(d, "UUID")));
                Assert.AreEqual("2024-03-15", Oku(d, "IssueDate"));
                // Expects TEVKIFAT rather than the FaturaTipi value while one line carries a
                // withholding.
                Assert.AreEqual("TEVKIFAT", Oku(d, "InvoiceTypeCode"));
                // The invoice carries TRL and TL, but TRY is expected in the output.
                Assert.AreEqual("TRY", Oku(d, "DocumentCurrencyCode"));
                Assert.AreEqual("Deniz Otel A.Ş.", Oku(d, "AccountingSupplierParty/Party/PartyName/Name"));
                Assert.AreEqual("1234567890", Oku(d, "AccountingSupplierParty/Party/PartyIdentification/ID"));
                Assert.AreEqual("www.otel.example", Oku(d, "AccountingSupplierParty/Party/WebsiteURI"));
                Assert.AreEqual("Kemer Şubesi", Oku(d, "AccountingSupplierParty/Party/AgentParty/PartyName/Name"));
                Assert.AreEqual("Ahmet Yılmaz", Oku(d, "AccountingCustomerParty/Party/PartyName/Name"));
                Assert.AreEqual("12345678901", Oku(d, "AccountingCustomerParty/Party/PartyIdentification/ID"));
                // 120 is the sum of line VAT, 100 plus 20. The first subtotal is 100, the
                // withholding is 50, and payable is 1100 + 120 - 50 = 1170.
                Assert.AreEqual("120.00", Oku(d, "TaxTotal/TaxAmount"));
                Assert.AreEqual("100.00", Oku(d, "TaxTotal/TaxSubtotal/TaxAmount"));
                Assert.AreEqual("50.00", Oku(d, "WithholdingTaxTotal/TaxAmount"));
                Assert.AreEqual("1170.00", Oku(d, "LegalMonetaryTotal/PayableAmount"));
                Assert.AreEqual(2, d.GetElementsByTagName("cac:InvoiceLine").Count);
                // The first extension content element must contain nothing.
                Assert.AreEqual("", ((XmlElement)d.GetElementsByTagName("ext:ExtensionContent")[0]).InnerXml);
                // The attachment must be the stylesheet file's text encoded as UTF-8 Base64.
                Assert.AreEqual(File.ReadAllText(xslt), System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Oku(d, "AdditionalDocumentReference/Attachment/EmbeddedDocumentBinaryObject"))));
                // With an empty stylesheet path, no attachment element is emitted.
                Assert.IsNull(XMLHelper.SelectSingleNode(XMLHelper.XMLOlustur(f, "").DocumentElement, "AdditionalDocumentReference/Attachment"));
            }
            finally { File.Delete(xslt); }
        }
    }
}
