/*
 * Builds a UBL-TR 1.2 invoice as an XmlDocument from a FATURA model, and finds elements by local
 * name when reading such documents back. XMLOlustur appends each element in schema order through
 * El. El takes the namespace of each prefix from the xmlns attributes on the root Invoice, so
 * those declarations are set before any prefixed element is made. Rows with tax code 9015 are
 * split from ordinary VAT rows at invoice and line level and go into WithholdingTaxTotal instead
 * of TaxTotal. Amounts are rounded to two decimals, and all numbers and dates are written with the
 * invariant culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace ma3api_xmlsignature_test
{
    /// <summary>
    /// Builds the UBL-TR invoice document and reads it back.
    /// </summary>
    public static class XMLHelper
    {
        public static int xPat;

        /// <summary>
        /// Finds the first element under node along a slash-separated path of local names
        /// ("AccountingSupplierParty/Party/PartyName/Name"), whatever namespace the elements are in;
        /// a non-empty prefix also requires that namespace prefix. Null when absent.
        /// </summary>
        public static XmlNode SelectSingleNode(XmlNode node, string path, string prefix = "")
        {
            if (node == null) return null;
            string test = string.IsNullOrEmpty(prefix) ? "" : " and starts-with(name(),'" + prefix + ":')";
            return node.SelectSingleNode(string.Join("/", path.Split('/').Select(p => "*[local-name()='" + p + "'" + test + "]")));
        }

        /// <summary>
        /// Shared start of the UBL 2 namespace URIs; each use appends a document or component name
        /// ending in -2.
        /// </summary>
        const string UBL = "urn:oasis:names:specification:ubl:schema:xsd:";
        /// <summary>
        /// Numbers and dates use the invariant culture, so the decimal separator is always a dot
        /// whatever the machine's culture; a Turkish culture would write 1,50.
        /// </summary>
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>
        /// The UBL-TR 1.2 invoice of fatura, with an empty ext:ExtensionContent for the signature.
        /// A non-empty xsltPath is embedded (base64) as an AdditionalDocumentReference. Amounts are
        /// written as the model holds them; FaturaDetay and each line's KdvDagilim must be set.
        /// </summary>
        public static XmlDocument XMLOlustur(FATURA fatura, string xsltPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement inv = (XmlElement)doc.AppendChild(doc.CreateElement("Invoice", UBL + "Invoice-2"));
            // El looks prefixes up on this root element, so these three declarations must come
            // before any cac:, cbc: or ext: element is created.
            inv.SetAttribute("xmlns:cac", UBL + "CommonAggregateComponents-2");
            inv.SetAttribute("xmlns:cbc", UBL + "CommonBasicComponents-2");
            inv.SetAttribute("xmlns:ext", UBL + "CommonExtensionComponents-2");

            string cur = DovizKodu(fatura.Doviz);
            string tarih = Tarih(fatura.Tarih);
            // The invoice's own KdvDagilim must also be non-null, because it is searched and
            // filtered for withholding rows below.
            KDVDAGILIM[] dagilim = fatura.KdvDagilim;
            FIRMABILGI firma = fatura.FirmaBilgi;

            // El returns the child it appended, so the nested calls build the chain
            // Invoice/UBLExtensions/UBLExtension/ExtensionContent, written first as UBL order
            // requires.
            El(El(El(inv, "ext:UBLExtensions"), "ext:UBLExtension"), "ext:ExtensionContent");
            El(inv, "cbc:UBLVersionID", "2.1");
            El(inv, "cbc:CustomizationID", "TR1.2");
            El(inv, "cbc:ProfileID", fatura.FaturaTipi);
            El(inv, "cbc:ID", fatura.EFaturaNo);
            El(inv, "cbc:CopyIndicator", "false");
            // Guid.ToString gives lower case; the same upper-cased form is reused as the ID of the
            // XSLT reference below.
            El(inv, "cbc:UUID", fatura.UUID.ToString().ToUpperInvariant());
            El(inv, "cbc:IssueDate", tarih);
            // UBL-TR requires the type TEVKIFAT for a sale that carries a withholding.
            El(inv, "cbc:InvoiceTypeCode", fatura.FaturaTur == "SATIS" && dagilim.Any(Tevkifat) ? "TEVKIFAT" : fatura.FaturaTur);
            Ops(inv, "cbc:Note", fatura.Aciklama);
            El(inv, "cbc:DocumentCurrencyCode", cur);
            // A foreign-currency invoice kept in lira names its own currency as the pricing one.
            string orj = cur != "TRY" ? cur : DovizKodu(fatura.FaturaDovizi);
            // Worked cases: Doviz "TL" with FaturaDovizi "USD" gives cur TRY and orj USD, so
            // PricingCurrencyCode USD is written; Doviz "USD" makes both cur and orj USD, so no
            // pricing code is written; lira in both fields gives TRY twice and nothing is written.
            if (orj != cur) El(inv, "cbc:PricingCurrencyCode", orj);
            // FaturaDetay must be non-null here; its length is also the number of InvoiceLine
            // elements written at the end.
            El(inv, "cbc:LineCountNumeric", fatura.FaturaDetay.Length.ToString(Inv));
            // A reference is written only when its number is non-empty, and a missing order or
            // despatch date falls back to the invoice date.
            Referans(inv, "cac:OrderReference", fatura.SiparisNo, fatura.SiparisTarih ?? fatura.Tarih);
            Referans(inv, "cac:DespatchDocumentReference", fatura.IrsaliyeNo, fatura.IrsaliyeTarih ?? fatura.Tarih);
            XmlElement r = Referans(inv, "cac:AdditionalDocumentReference", fatura.FaturaNo, fatura.Tarih);
            // r is null when FaturaNo is empty, so the FATURANO type is added only to a reference
            // that was written.
            if (r != null) El(r, "cbc:DocumentType", "FATURANO");
            if (!string.IsNullOrEmpty(xsltPath))
            {
                r = Referans(inv, "cac:AdditionalDocumentReference", fatura.UUID.ToString().ToUpperInvariant(), fatura.Tarih);
                El(r, "cbc:DocumentType", "XSLT");
                // The XSLT file is read whole and base64-encoded, so a missing file throws here;
                // the trailing arguments are attribute name/value pairs for El.
                El(El(r, "cac:Attachment"), "cbc:EmbeddedDocumentBinaryObject", Convert.ToBase64String(File.ReadAllBytes(xsltPath)),
                    "characterSetCode", "UTF-8", "encodingCode", "Base64", "filename", fatura.EFaturaNo + ".xslt", "mimeCode", "application/xml");
            }

            // cac:Signature names the signer; the signer itself uses the id "Signature_" + ID.
            XmlElement sig = El(inv, "cac:Signature");
            // The signatory's ID always carries schemeID VKN_TCKN, while the PartyIdentification
            // below picks VKN or TCKN from the number's length.
            El(sig, "cbc:ID", firma.VergiNosu, "schemeID", "VKN_TCKN");
            XmlElement sp = El(sig, "cac:SignatoryParty");
            El(El(sp, "cac:PartyIdentification"), "cbc:ID", firma.VergiNosu, "schemeID", Sema(firma.VergiNosu));
            Adres(sp, firma);
            // EFaturaNo is the cbc:ID written above, so this fragment follows the Signature_ + ID
            // rule; for example, ID X1 gives #Signature_X1.
            El(El(El(sig, "cac:DigitalSignatureAttachment"), "cac:ExternalReference"), "cbc:URI", "#Signature_" + fatura.EFaturaNo);

            // Taraf returns the supplier's cac:Party; the branch, when given, is nested inside it
            // as an agent party with the firm's tax number and no tax office.
            XmlElement satici = Taraf(El(inv, "cac:AccountingSupplierParty"), "cac:Party", firma, firma.WEB, firma.VergiNosu, firma.VergiDairesi);
            if (fatura.SubeBilgi != null)
                Taraf(satici, "cac:AgentParty", fatura.SubeBilgi, null, firma.VergiNosu, null);
            // The customer's flat fields on FATURA are copied into a SUBEBILGI so that Taraf and
            // Adres serve both parties; MersisNo and TicaretSicilNo are not set, so the customer
            // gets only its tax-number identification.
            SUBEBILGI musteri = new SUBEBILGI()
            {
                Unvani = fatura.FirmaUnvani, KapiNo = fatura.KapiNo, Cadde = fatura.Cadde, Bina = fatura.Bina, BinaNo = fatura.BinaNo,
                Ilce = fatura.Ilce, Sehir = fatura.Sehir, PostaKodu = fatura.PostaKodu, Bolge = fatura.Bolge, Ulke = fatura.Ulke,
                Telefon = fatura.Telefon, Faks = fatura.Faks, EMail = fatura.EMail
            };
            Taraf(El(inv, "cac:AccountingCustomerParty"), "cac:Party", musteri, fatura.WEB, fatura.VergiNumarasi, fatura.VergiDairesi);

            if (fatura.Indirim > 0)
            {
                XmlElement a = El(inv, "cac:AllowanceCharge");
                El(a, "cbc:ChargeIndicator", "false");
                El(a, "cbc:AllowanceChargeReason", "İskonto");
                // The ratio is written only for a non-zero Toplam, where it is finite; Indirim 50
                // and Toplam 1000 give 0.05.
                if (fatura.Toplam != 0) El(a, "cbc:MultiplierFactorNumeric", Sayi(fatura.Indirim / fatura.Toplam));
                El(a, "cbc:Amount", Tutar(fatura.Indirim), "currencyID", cur);
                El(a, "cbc:BaseAmount", Tutar(fatura.Toplam), "currencyID", cur);
            }
            // This is written whenever the original currency is not lira, including an invoice
            // kept in that currency: Doviz USD with DovizKuru 32.5 gives source USD, target TRY
            // and rate 32.5.
            if (orj != "TRY")
            {
                XmlElement k = El(inv, "cac:PricingExchangeRate");
                El(k, "cbc:SourceCurrencyCode", orj);
                El(k, "cbc:TargetCurrencyCode", "TRY");
                El(k, "cbc:CalculationRate", Sayi(fatura.DovizKuru));
                El(k, "cbc:Date", tarih);
            }

            // The invoice-level TaxAmount is KdvTutar as held, not a sum of the rows; its
            // subtotals are only the non-withholding rows, and KdvSizlikNedeni serves as the
            // fallback exemption reason.
            Vergi(inv, "cac:TaxTotal", fatura.KdvTutar, dagilim.Where(x => !Tevkifat(x)), cur, fatura.KdvSizlikNedeni);
            if (dagilim.Any(Tevkifat))
                Vergi(inv, "cac:WithholdingTaxTotal", dagilim.Where(Tevkifat).Sum(x => x.KdvTutari), dagilim.Where(Tevkifat), cur, null);

            XmlElement t = El(inv, "cac:LegalMonetaryTotal");
            El(t, "cbc:LineExtensionAmount", Tutar(fatura.Toplam), "currencyID", cur);
            El(t, "cbc:TaxExclusiveAmount", Tutar(fatura.NetToplam), "currencyID", cur);
            // TaxInclusiveAmount is the only total computed here: NetToplam 900 and KdvTutar 162
            // give 1062.00. The other totals are copied from the model.
            El(t, "cbc:TaxInclusiveAmount", Tutar(fatura.NetToplam + fatura.KdvTutar), "currencyID", cur);
            El(t, "cbc:AllowanceTotalAmount", Tutar(fatura.Indirim), "currencyID", cur);
            El(t, "cbc:PayableAmount", Tutar(fatura.GenelToplam), "currencyID", cur);

            // The lines come last and next to each other: readers step through them by sibling.
            int no = 0;
            // Line IDs count from 1 in the order of FaturaDetay.
            foreach (FATURADETAY d in fatura.FaturaDetay)
            {
                XmlElement l = El(inv, "cac:InvoiceLine");
                El(l, "cbc:ID", (++no).ToString(Inv));
                // An empty unit falls back to NIU, and the quantity keeps up to eight decimals,
                // unlike amounts, which are rounded to two.
                El(l, "cbc:InvoicedQuantity", Sayi(d.Adet), "unitCode", string.IsNullOrEmpty(d.Birim) ? "NIU" : d.Birim);
                El(l, "cbc:LineExtensionAmount", Tutar(d.AraToplam), "currencyID", cur);
                var kdv = d.KdvDagilim.Where(x => !Tevkifat(x));
                // Unlike the invoice level, a line's TaxAmount is summed from its own
                // non-withholding rows; kdv is a lazy query, enumerated once for the sum and again
                // inside Vergi.
                Vergi(l, "cac:TaxTotal", kdv.Sum(x => x.KdvTutari), kdv, cur, d.KdvSizlikNedeni);
                if (d.KdvDagilim.Any(Tevkifat))
                    Vergi(l, "cac:WithholdingTaxTotal", d.KdvDagilim.Where(Tevkifat).Sum(x => x.KdvTutari), d.KdvDagilim.Where(Tevkifat), cur, null);
                El(El(l, "cac:Item"), "cbc:Name", d.Aciklama);
                // PriceAmount goes through Sayi, so a unit price such as 1.23456 is written
                // without rounding to two places.
                El(El(l, "cac:Price"), "cbc:PriceAmount", Sayi(d.BirimFiyat), "currencyID", cur);
            }
            return doc;
        }

        /// <summary>The callers' code for the VAT withholding rows (KDV TEVKİFAT).</summary>
        static bool Tevkifat(KDVDAGILIM k)
        {
            // Kodu is compared as an exact string, so " 9015" or a null Kodu is not a withholding
            // row.
            return k.Kodu == "9015";
        }

        /// <summary>The lira, under any of its names (TL, TRL, YTL, none), is TRY; EURO is EUR.</summary>
        static string DovizKodu(string doviz)
        {
            string d = (doviz ?? "").Trim().ToUpperInvariant();
            // Examples: null or "" give TRY, " tl " gives TRY, "Euro" gives EUR and "usd" gives
            // USD; any other code passes through trimmed and upper-cased.
            return d == "" || d == "TL" || d == "TRL" || d == "YTL" ? "TRY" : d == "EURO" ? "EUR" : d;
        }

        static string Tarih(DateTime t) { return t.ToString("yyyy-MM-dd", Inv); }
        /// <summary>
        /// Math.Round on a double rounds exact midpoints to even, then the format pads to two
        /// places: 12.3 gives "12.30".
        /// </summary>
        static string Tutar(double d) { return Math.Round(d, 2).ToString("0.00", Inv); }
        /// <summary>
        /// Up to eight decimals are kept and trailing zeros dropped: 18.0 gives "18" and 0.05 gives
        /// "0.05".
        /// </summary>
        static string Sayi(double d) { return d.ToString("0.########", Inv); }
        /// <summary>
        /// Only an 11-character number counts as TCKN; null, empty or any other length gives VKN.
        /// </summary>
        static string Sema(string vkn) { return (vkn ?? "").Length == 11 ? "TCKN" : "VKN"; }

        static XmlElement El(XmlElement p, string ad, string deger = null, params string[] oz)
        {
            // The namespace comes from the part before the colon, looked up on the root element;
            // every name passed to El in this class carries a prefix declared there.
            XmlElement e = p.OwnerDocument.CreateElement(ad, p.OwnerDocument.DocumentElement.GetNamespaceOfPrefix(ad.Split(':')[0]));
            if (deger != null) e.InnerText = deger;
            // Attributes come in name/value pairs; an unpaired last name is skipped by the i + 1 <
            // Length test.
            for (int i = 0; i + 1 < oz.Length; i += 2) e.SetAttribute(oz[i], oz[i + 1]);
            return (XmlElement)p.AppendChild(e);
        }

        static void Ops(XmlElement p, string ad, string deger)
        {
            // An optional element is left out entirely when its value is null or empty.
            if (!string.IsNullOrEmpty(deger)) El(p, ad, deger);
        }

        static XmlElement Referans(XmlElement p, string ad, string no, DateTime tarih)
        {
            // With no number nothing is written and null is returned, so callers must check before
            // adding children.
            if (string.IsNullOrEmpty(no)) return null;
            XmlElement r = El(p, ad);
            El(r, "cbc:ID", no);
            El(r, "cbc:IssueDate", Tarih(tarih));
            return r;
        }

        static void Adres(XmlElement p, SUBEBILGI s)
        {
            XmlElement a = El(p, "cac:PostalAddress");
            Ops(a, "cbc:Room", s.KapiNo);
            Ops(a, "cbc:StreetName", s.Cadde);
            Ops(a, "cbc:BuildingName", s.Bina);
            Ops(a, "cbc:BuildingNumber", s.BinaNo);
            // District and city are always written, empty when unknown, unlike the optional lines
            // around them; the country defaults to Türkiye.
            El(a, "cbc:CitySubdivisionName", s.Ilce ?? "");
            El(a, "cbc:CityName", s.Sehir ?? "");
            Ops(a, "cbc:PostalZone", s.PostaKodu);
            Ops(a, "cbc:Region", s.Bolge);
            El(El(a, "cac:Country"), "cbc:Name", string.IsNullOrEmpty(s.Ulke) ? "Türkiye" : s.Ulke);
        }

        /// <summary>
        /// A party: tax number first among its identifications (readers take the first), then
        /// MERSIS and trade registry numbers, name, address, tax office, contact, and for a TCKN the
        /// person's first and family name.
        /// </summary>
        static XmlElement Taraf(XmlElement p, string ad, SUBEBILGI s, string web, string vkn, string vd)
        {
            XmlElement t = El(p, ad);
            Ops(t, "cbc:WebsiteURI", web);
            // The tax-number identification is always written first, even when empty; MERSIS and
            // trade-registry identifications follow only when set.
            El(El(t, "cac:PartyIdentification"), "cbc:ID", vkn ?? "", "schemeID", Sema(vkn));
            if (!string.IsNullOrEmpty(s.MersisNo)) El(El(t, "cac:PartyIdentification"), "cbc:ID", s.MersisNo, "schemeID", "MERSISNO");
            if (!string.IsNullOrEmpty(s.TicaretSicilNo)) El(El(t, "cac:PartyIdentification"), "cbc:ID", s.TicaretSicilNo, "schemeID", "TICARETSICILNO");
            El(El(t, "cac:PartyName"), "cbc:Name", s.Unvani ?? "");
            Adres(t, s);
            // A null tax office leaves out PartyTaxScheme, as happens for the agent party.
            if (vd != null) El(El(El(t, "cac:PartyTaxScheme"), "cac:TaxScheme"), "cbc:Name", vd);
            XmlElement c = El(t, "cac:Contact");
            Ops(c, "cbc:Telephone", s.Telefon);
            Ops(c, "cbc:Telefax", s.Faks);
            Ops(c, "cbc:ElectronicMail", s.EMail);
            if (Sema(vkn) == "TCKN")
            {
                string adi = (s.Unvani ?? "").Trim();
                // The name is split at its last space: "A B C" gives first name "A B" and family
                // name "C", while a single word becomes the first name with an empty family name.
                int i = adi.LastIndexOf(' ');
                XmlElement k = El(t, "cac:Person");
                El(k, "cbc:FirstName", i < 0 ? adi : adi.Substring(0, i));
                El(k, "cbc:FamilyName", i < 0 ? "" : adi.Substring(i + 1));
            }
            return t;
        }

        /// <summary>
        /// A tax total of the given rows: base, amount, sequence, rate, exemption reason (the
        /// row's, or for a zero row the given one) and the tax's name and code.
        /// </summary>
        static void Vergi(XmlElement p, string ad, double toplam, System.Collections.Generic.IEnumerable<KDVDAGILIM> satirlar, string cur, string neden)
        {
            XmlElement t = El(p, ad);
            El(t, "cbc:TaxAmount", Tutar(toplam), "currencyID", cur);
            foreach (KDVDAGILIM k in satirlar)
            {
                XmlElement s = El(t, "cac:TaxSubtotal");
                El(s, "cbc:TaxableAmount", Tutar(k.UygulananTutar), "currencyID", cur);
                El(s, "cbc:TaxAmount", Tutar(k.KdvTutari), "currencyID", cur);
                // The sequence number is written only when SiraNo is positive.
                if (k.SiraNo > 0) El(s, "cbc:CalculationSequenceNumeric", k.SiraNo.ToString(Inv));
                El(s, "cbc:Percent", Sayi(k.Orani));
                XmlElement c = El(s, "cac:TaxCategory");
                // The fallback reason applies only when the row has no reason of its own and its
                // tax is zero: a 0% row without a reason gets neden, and a taxed row keeps its
                // own, possibly empty, reason; the withholding calls pass null.
                Ops(c, "cbc:TaxExemptionReason", string.IsNullOrEmpty(k.KdvSizlikNedeni) && k.KdvTutari == 0 ? neden : k.KdvSizlikNedeni);
                XmlElement ts = El(c, "cac:TaxScheme");
                Ops(ts, "cbc:Name", k.Adi);
                Ops(ts, "cbc:TaxTypeCode", k.Kodu);
            }
        }
    }
}
