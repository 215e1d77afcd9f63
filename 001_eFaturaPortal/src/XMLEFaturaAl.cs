/*
 * Imports incoming UBL e-invoice XML, from single .xml files or from .zip envelopes, into one of
 * two accounting databases, chosen by Utils.isEtsV4. OpenXML lets the user pick files, extracts
 * zips into a temp folder and loads each XML into the shared XMLDoc. It then either imports each
 * one at once, or first collects summary rows for a selection dialog and imports them after the
 * user confirms. Each import goes through faturaOlustur, which reads its values through the Get*
 * readers. All of those readers query whatever document XMLDoc currently holds, so a document must
 * be loaded before any of them is called. Supplier accounts and branches are looked up or created
 * along the way, and every invoice line is stored with stock id -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ma3api_xmlsignature_test;
using System.Globalization;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Data.Entity.Validation;

namespace eFaturaPortal
{
    public class XMLEFaturaAl
    {
        /// <summary>
        /// Number format used by OpenXML and AddToSelectList to parse amounts. It starts as a clone
        /// of the current culture and only gets '.' as the decimal separator and ',' as the group
        /// separator once OpenXML runs. After that, amounts such as 1234.50 parse the same whatever
        /// the system culture is.
        /// </summary>
        CultureInfo newCulture = (CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
        /// <summary>
        /// Holds the invoice currently being processed, and every Get* reader queries it. LoadXML,
        /// OpenXML and the selection loop replace its contents. With XmlResolver set to null,
        /// loading does not resolve external DTDs or entities.
        /// </summary>
        XmlDocument XMLDoc = new XmlDocument() { XmlResolver = null };

        /// <summary>
        /// Returns the UUID text. faturaOlustur parses it into a Guid, which throws when the text
        /// is not in GUID format, and uses it as the key for its duplicate check.
        /// </summary>
        string GetGuid()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "UUID", ""));
        }
        string GetAciklama()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "Note", ""));
        }
        /// <summary>
        /// Called only by the v3 import, which stores its result in TURADI.
        /// </summary>
        string GetTurAdi()
        {
            string fatTur = Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "InvoiceTypeCode", ""));
            // Only the exact code "IADE" is a sales return, "SATIŞ İADE". Every other code (SATIS,
            // TEVKIFAT, ISTISNA and the rest), including an empty one, is a purchase, "ALIŞ".
            if (fatTur == "IADE") return "SATIŞ İADE"; else return "ALIŞ";
        }
        /// <summary>
        /// Builds one address line from the supplier's postal address in a fixed order: district,
        /// street, building name, 'BİNA NO:' with the building number, 'KAPI NO :' with Room, then
        /// 'PK:' with the postal zone. Each present part is followed by a space and empty parts are
        /// skipped. For street X and building number 5 the result is 'X BİNA NO:5 ', trailing space
        /// included; with no parts it is empty.
        /// </summary>
        string GetAdres1()
        {
            string OldNo, StreetName, BuildingName, PostalZone, BuildingNumber, CitySubdivisionName;
            string Adres = "";
            OldNo = Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/PostalAddress/Room", ""));
            StreetName = Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/PostalAddress/StreetName", ""));
            BuildingName = Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/PostalAddress/BuildingName", ""));
            BuildingNumber = Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/PostalAddress/BuildingNumber", ""));
            CitySubdivisionName = Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/PostalAddress/CitySubdivisionName", ""));
            PostalZone = Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/PostalAddress/PostalZone", ""));
            if (CitySubdivisionName != "") Adres = CitySubdivisionName + " ";
            if (StreetName != "") Adres = Adres + StreetName + " ";
            if (BuildingName != "") Adres = Adres + BuildingName + " ";
            if (BuildingNumber != "") Adres = Adres + "BİNA NO:" + BuildingNumber + " ";
            if (OldNo != "") Adres = Adres + "KAPI NO :" + OldNo + " ";
            if (PostalZone != "") Adres = Adres + "PK:" + PostalZone + " ";

            return Adres;
        }
        string GetAdres2()
        {
            return "";
        }
        /// <summary>
        /// Joins city and region as city/region; when both are missing the result is just '/'.
        /// </summary>
        string GetAdres3()
        {
            return GetSehir() + "/" + GetIlce();
        }
        /// <summary>
        /// Finds the supplier's account by tax number, creating it when missing, and returns its id
        /// as text for Convert.ToInt32 in faturaOlustur. Stored VDNO values are compared with their
        /// spaces removed, while the number read from the XML is used as it is. A new account takes
        /// its id from the MUH_HESAP or ETS_CARI counter and is saved at once through the main
        /// form's context. It therefore stays in the database even if the invoice that needed it
        /// fails later.
        /// </summary>
        string GetCariId()
        {
            string vdNo = GetVDNO();
            string vd = GetVD();

            // The v4 path works on the main form's MUH_HESAP table and shows a message when it
            // creates an account. The v3 path works on ETS_CARI and creates the account without a
            // message.
            if (Utils.isEtsV4())
            {
                var etsDb = Utils.FMainForm.etsDb;

                var muhHesap = etsDb.MUH_HESAP.Where(x => x.VDNO.Replace(" ", "") == vdNo).FirstOrDefault();
                if (muhHesap == null)
                {
                    // The tax office name is cut to its first 20 characters, the same limit
                    // faturaOlustur applies to the invoice's VD field.
                    muhHesap = new MUH_HESAP()
                    {
                        HESAPID = Utils.SayacOkuETS("MUH_HESAP", 1),
                        UNVANI = GetUnvan(),
                        VD = vd.Length > 20 ? vd.Substring(0, 20) : vd,
                        VDNO = GetVDNO(),
                        ADRES1 = GetAdres1(),
                        ADRES2 = GetAdres2(),
                        SEHIR = GetSehir(),
                        ULKE = GetUlke(),
                        EMAIL = GetEmail(),
                        WEB = GetWeb()
                    };

                    etsDb.MUH_HESAP.Add(muhHesap);
                    etsDb.SaveChanges();

                    Utils.ShowProcessForm(GetUnvan() + " isimli firma oluşturuldu ...");
                }
                return muhHesap.HESAPID.ToString();
            }
            else
            {
                var etsV3 = Utils.FMainForm.etsV3;

                var muhHesap = etsV3.ETS_CARI.Where(x => x.VDNO.Replace(" ", "") == vdNo).FirstOrDefault();
                if (muhHesap == null)
                {
                    muhHesap = new ETSv3_ETS_CARI();
                    muhHesap.CARIID = Utils.SayacOkuETS("ETS_CARI", 1);
                    muhHesap.UNVANI = GetUnvan();
                    muhHesap.VD = vd.Length > 20 ? vd.Substring(0, 20) : vd;
                    muhHesap.VDNO = GetVDNO();
                    muhHesap.ADRES1 = GetAdres1();
                    muhHesap.ADRES2 = GetAdres2();
                    muhHesap.SEHIR = GetSehir();
                    muhHesap.ULKE = GetUlke();
                    muhHesap.EMAIL = GetEmail();
                    muhHesap.WEB = GetWeb();

                    etsV3.ETS_CARI.Add(muhHesap);
                    etsV3.SaveChanges();
                }
                return muhHesap.CARIID.ToString(); 
            }
        }
        string GetDoviz()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "DocumentCurrencyCode", ""));

        }
        /// <summary>
        /// Reads the same LineExtensionAmount as GetToplamTutar, so DTOPLAM always equals TOPLAM.
        /// Because GetKur always returns 1, no currency conversion takes place.
        /// </summary>
        string GetDvzToplam()
        {
            return GetToplamTutar();
        }
        string GetEmail()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/Contact/ElectronicMail", ""));
        }
        public string GetFatNo()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "ID", ""));
        }
        /// <summary>
        /// Returns the raw text of the EmbeddedDocumentBinaryObject under
        /// AdditionalDocumentReference/Attachment, without decoding it.
        /// </summary>
        public string GetXSLT()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AdditionalDocumentReference/Attachment/EmbeddedDocumentBinaryObject", ""));
        }
        string GetFax()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/Contact/Telefax", ""));
        }
        string GetFisTurId()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "InvoiceTypeCode", ""));
        }
        string GetGenelToplam()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "LegalMonetaryTotal/PayableAmount", ""));
        }
        string GetIndirimToplam()
        {
            string indirim = Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "LegalMonetaryTotal/AllowanceTotalAmount", ""));
            return indirim == "" ? "0" : indirim;
        }
        string GetIlce()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/PostalAddress/Region", ""));
        }
        /// <summary>
        /// Always '1', so every imported invoice is booked at a rate of one whatever
        /// DocumentCurrencyCode says.
        /// </summary>
        string GetKur()
        {
            return "1";
        }
        string GetSehir()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/PostalAddress/CityName", ""));
        }
        /// <summary>
        /// Resolves the branch from the buyer's tax number. It scans the children of
        /// AccountingCustomerParty/Party for one whose ID has schemeID VKN or TCKN and takes the
        /// whole text of that child. The branch selected in the main form's mnuSube is kept when
        /// its SUBEVDNO matches that number; otherwise the first branch with that SUBEVDNO is used.
        /// An empty return, together with the message shown, makes faturaOlustur skip the invoice.
        /// </summary>
        string GetSubeId()
        {
            #region GetSubeId
            XmlNode CustomerParty = XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingCustomerParty/Party", "");
            XmlNode Identification;
            string SbVdNo = "";
            if (CustomerParty != null)
                foreach (XmlNode item in CustomerParty.ChildNodes)
                {
                    Identification = XMLHelper.SelectSingleNode(item, "ID", "");
                    if (Identification != null && Identification.Attributes.Count > 0)
                    {
                        // The scheme names are compared exactly and case-sensitively, and the
                        // first matching child ends the scan.
                        if (Identification.Attributes["schemeID"].InnerText == "VKN" || Identification.Attributes["schemeID"].InnerText == "TCKN")
                        {
                            SbVdNo = Utils.innerText(item);
                            break;
                        }
                    }
                }

            SUBELER Sube = null;
            if (Utils.FMainForm.mnuSube.EditValue != null)
                Sube = Utils.FMainForm.etsDb.SUBELER.Where(x => x.SUBEID == (int)Utils.FMainForm.mnuSube.EditValue).FirstOrDefault();

            // With no selected branch, or a selected branch for another tax number, this falls
            // back to a lookup by tax number. If no VKN or TCKN was found, SbVdNo is still empty
            // and the lookup matches a branch whose SUBEVDNO is empty.
            if (Sube == null || Sube.SUBEVDNO != SbVdNo) Sube = Utils.FMainForm.etsDb.SUBELER.Where(x => x.SUBEVDNO == SbVdNo).FirstOrDefault();

            if (Sube != null)
                return Sube.SUBEID.ToString();
            else
            {
                Utils.ShowProcessForm(SbVdNo + " nolu vergi numarasına karşılık gelen bir şube tanımı yok.");
                return "";
            }
            #endregion
        }
        /// <summary>
        /// Turns an ISO date YYYY-MM-DD into YYYY.MM.DD by taking characters 0-3, 5-6 and 8-9,
        /// without checking the separators. Text shorter than ten characters makes Substring throw
        /// ArgumentOutOfRangeException. The result is parsed by Convert.ToDateTime.
        /// </summary>
        string GetTarih()
        {
            string tarih = Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "IssueDate", ""));
            return tarih.Substring(0, 4) + "." + tarih.Substring(5, 2) + "." + tarih.Substring(8, 2);

        }
        string GetTel()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/Contact/Telephone", ""));
        }
        /// <summary>
        /// The whole tax of the document, over all its rates.
        /// </summary>
        string GetToplamKdv()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "TaxTotal/TaxAmount", ""));
        }
        string GetToplamTutar()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "LegalMonetaryTotal/LineExtensionAmount", ""));
        }
        string GetUlke()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/PostalAddress/Country/Name", ""));
        }
        string GetUnvan()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/PartyName/Name", ""));
        }
        string GetVD()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/PartyTaxScheme/TaxScheme/Name", ""));
        }
        /// <summary>
        /// The supplier's PartyIdentification ID, read without checking its schemeID. It is the key
        /// for the account lookup in GetCariId and the file name under which OpenXML stores a
        /// copied XSLT.
        /// </summary>
        string GetVDNO()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/PartyIdentification/ID", ""));
        }
        string GetWeb()
        {
            return Utils.innerText(XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "AccountingSupplierParty/Party/WebsiteURI", ""));
        }

        /// <summary>
        /// Takes the next invoice id from the FATURA counter through Utils.SayacOkuETS.
        /// </summary>
        string GetNewFatId()
        {
            return Utils.SayacOkuETS("FATURA", 1).ToString();
        }

        string SQ(string s)
        {
            return "'" + s + "'";
        }

        /// <summary>
        /// Checks that path resolves to a location under folder. Both are made absolute with
        /// Path.GetFullPath, which also collapses '..' parts. The folder gets exactly one trailing
        /// separator, so a sibling folder such as xsltsOld does not pass as being inside xslts. The
        /// comparison ignores case. For example, C:\app\xslts\..\a.xslt resolves to C:\app\a.xslt
        /// and returns false.
        /// </summary>
        private static bool IsInsideFolder(string path, string folder)
        {
            string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Imports the invoice held in XMLDoc as one header with its lines. It does nothing when
        /// the branch cannot be resolved or when an invoice with the same UUID is already stored.
        /// The v4 and v3 branches run the same steps against different entity types: resolve the
        /// branch, check for a duplicate, fill the header, walk the InvoiceLine elements, sum the
        /// tax, then save once. FatTuru is written, to FISTURID, only in v4. Failures are shown
        /// through Utils.ShowProcessForm and not rethrown, so the caller carries on.
        /// </summary>
        private void faturaOlustur(int FatTuru = 61)
        {
            // This local copy hides the field, so the separators are set here even when
            // faturaOlustur runs without OpenXML having configured the field.
            CultureInfo newCulture = (CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
            newCulture.NumberFormat.CurrencyDecimalSeparator = ".";
            newCulture.NumberFormat.CurrencyGroupSeparator = ",";
            newCulture.NumberFormat.NumberDecimalSeparator = ".";
            newCulture.NumberFormat.NumberGroupSeparator = ",";
            newCulture.NumberFormat.PercentDecimalSeparator = ".";
            newCulture.NumberFormat.PercentGroupSeparator = ",";
                        
            // Points the main form's v3 context at the current connection string before GetCariId
            // may use it in the v3 path.
            Utils.FMainForm.etsV3.Database.Connection.ConnectionString = Utils.EtsConStr;

            int i = 1;
            XmlNode Node = null;
            // Read once, before the duplicate check, and used as FATID for the header and for
            // every line.
            string newFatId = GetNewFatId();

            try
            {
                if (Utils.isEtsV4())
                {
                    #region Fatura v4
                    // A fresh context for each invoice. The FATURA and its lines are tracked only
                    // here, so a failure before SaveChanges leaves nothing written through this
                    // context.
                    ETSDBs etsDb = new ETSDBs();
                    etsDb.Database.Connection.ConnectionString = Utils.EtsConStr;
                    string subeId = GetSubeId();

                    // An empty branch id means GetSubeId has already shown its message; the
                    // invoice is then skipped with no further output.
                    if (subeId != "")
                    {
                        Guid guid = new Guid(GetGuid());
                        // Rows whose FISDURUMID is -2 do not count as duplicates here, so a
                        // document stored only with that status can be imported again.
                        if (etsDb.FATURA.Where(x => x.UUID == guid && x.FISDURUMID != -2).FirstOrDefault() == null)
                        {
                            FATURA theFatura = new FATURA();
                            Utils.ShowProcessForm(GetFatNo() + " nolu fatura içeri alınıyor...");

                            theFatura.FATID = Convert.ToInt32(newFatId);
                            theFatura.SUBEID = Convert.ToInt32(GetSubeId());
                            theFatura.TUR = 1;
                            theFatura.FISTURID = FatTuru;
                            theFatura.FISDURUMID = 0;
                            // GetCariId may create and save the supplier account at this point,
                            // outside the inner try block. Its failures, like those of the date
                            // and total conversions here, go to the outer catch.
                            theFatura.FISHESAPID = Convert.ToInt32(GetCariId());
                            // TARIH and VADE both get the issue date.
                            theFatura.TARIH = Convert.ToDateTime(GetTarih());
                            theFatura.VADE = Convert.ToDateTime(GetTarih());
                            theFatura.FATNO = GetFatNo();
                            theFatura.UNVANI = GetUnvan();
                            theFatura.ADRES1 = GetAdres1();
                            theFatura.ADRES2 = GetAdres2();
                            theFatura.ADRES3 = GetAdres3();
                            string VD = GetVD();
                            theFatura.VD = VD.Length > 20 ? VD.Substring(0, 20) : VD;
                            theFatura.VDNO = GetVDNO();
                            theFatura.ULKEKODU = "052";
                            // v4 maps the currency, and each line's unit, through
                            // Utils.HedefToKaynakDoviz and HedefToKaynakBirim. v3 stores both as
                            // they are read.
                            theFatura.DOVIZ = Utils.HedefToKaynakDoviz(GetDoviz());
                            theFatura.TOPLAM = Convert.ToDouble(GetToplamTutar(), newCulture);
                            // Starts at 0 and is summed line by line below.
                            theFatura.KDV = 0;
                            theFatura.GTOPLAM = Convert.ToDouble(GetGenelToplam(), newCulture);
                            theFatura.DTOPLAM = Convert.ToDouble(GetDvzToplam(), newCulture);
                            theFatura.SIND = Convert.ToDouble(GetIndirimToplam(), newCulture);
                            theFatura.KUR = Convert.ToDouble(GetKur(), newCulture);
                            theFatura.FISIVAR = false;
                            theFatura.BABSHARIC = false;
                            string fisAciklama = GetAciklama();
                            // Keeps at most the first 100 characters of the note.
                            theFatura.ACIKLAMA = fisAciklama.Substring(0, fisAciklama.Length > 100 ? 100 : fisAciklama.Length);
                            theFatura.EFATURADURUM = 1;
                            theFatura.EFATNO = GetFatNo();

                            theFatura.UUID = guid;

                            try
                            {
                                etsDb.FATURA.Add(theFatura);

                                // Node is reused to reach the current line's child elements, while
                                // firstNode stays on the current InvoiceLine element and is used
                                // to move to the next one.
                                Node = XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "InvoiceLine", "");
                                XmlNode firstNode = Node;
                                while (Node != null)
                                {
                                    Node = XMLHelper.SelectSingleNode(Node, "InvoicedQuantity", "");
                                    // A line with an empty unitCode stops the whole invoice. The
                                    // ArgumentException goes to the general catch below, which
                                    // shows its message with the line number counted from 1, and
                                    // SaveChanges is never reached.
                                    if (Node.Attributes["unitCode"].Value == "")
                                        throw new ArgumentException("Birim cinsi bulunamadı! Satır No :" + i.ToString());

                                    double fSatirInd, fSatirIndT;
                                    fSatirInd = 0;
                                    fSatirIndT = 0;

                                    // A line discount counts only when the line's AllowanceCharge
                                    // has ChargeIndicator 'false' and a MultiplierFactorNumeric
                                    // above 0. The factor becomes a percentage and Amount is the
                                    // discount value. For example, factor 0.15 with Amount 15
                                    // gives SATIRIND 15 and SATIRINDT 15.
                                    XmlNode node = XMLHelper.SelectSingleNode(Node.ParentNode, "AllowanceCharge/ChargeIndicator", "");
                                    if (Utils.innerText(node) == "false")
                                    {
                                        node = XMLHelper.SelectSingleNode(Node.ParentNode, "AllowanceCharge/MultiplierFactorNumeric", "");
                                        if (Utils.innerText(node) != "" && Convert.ToDouble(Utils.innerText(node), newCulture) > 0)
                                        {
                                            fSatirInd = Convert.ToDouble(Utils.innerText(node), newCulture) * 100;
                                            node = XMLHelper.SelectSingleNode(Node.ParentNode, "AllowanceCharge/Amount", "");
                                            fSatirIndT = Convert.ToDouble(Utils.innerText(node), newCulture);
                                        }
                                    }

                                    string Birim = Node.Attributes["unitCode"].Value;
                                    string Miktar;
                                    // An empty quantity counts as 1, so the unit price divisions
                                    // below always get a number.
                                    if (Node.InnerText.Trim() != "") Miktar = Utils.innerText(Node); else Miktar = "1";

                                    // Starting from Item/Name, ParentNode.ParentNode climbs
                                    // through Item back to the InvoiceLine, where the tax and
                                    // amount elements are read.
                                    Node = XMLHelper.SelectSingleNode(Node.ParentNode, "Item/Name", "");
                                    string Aciklama = Utils.innerText(Node);

                                    XmlNode node2 = XMLHelper.SelectSingleNode(Node.ParentNode.ParentNode, "TaxTotal/TaxSubtotal/Percent", "");
                                    string KDVOrani;
                                    if (Utils.innerText(node2) != "") KDVOrani = Utils.innerText(node2); else KDVOrani = "0";

                                    node2 = XMLHelper.SelectSingleNode(Node.ParentNode.ParentNode, "TaxTotal/TaxSubtotal/TaxAmount", "");
                                    string KDVTutar;
                                    if (Utils.innerText(node2) != "") KDVTutar = Utils.innerText(node2); else KDVTutar = "0";

                                    string Tutar;
                                    node2 = XMLHelper.SelectSingleNode(Node.ParentNode.ParentNode, "LineExtensionAmount", "");
                                    if (Utils.innerText(node2) != "") 
                                    {
                                        // LineExtensionAmount is net of the line discount, so the
                                        // discount is added back to get the gross amount. For
                                        // example, net 85 with discount 15 gives Tutar 100, and
                                        // with quantity 4 the unit price becomes 25.
                                        double dTutar = Convert.ToDouble(Utils.innerText(node2), newCulture) + fSatirIndT;
                                        Tutar = dTutar.ToString(newCulture); 
                                    }
                                    else Tutar = "0";

                                    // Tax is worked out on the net amount again, Tutar minus the
                                    // discount, times the rate. For example, 100 − 15 = 85 at rate
                                    // 20 adds 17 to KDV.
                                    theFatura.KDV = theFatura.KDV + (Convert.ToDouble(Tutar, newCulture) - fSatirIndT) * (Convert.ToDouble(KDVOrani, newCulture) / 100);

                                    // Every line gets STOKID -1 and is described only by the item
                                    // name. ADET and FADET hold the quantity, BFIYAT and FBFIYAT
                                    // the gross unit price, and ARATOPLAM the gross amount.
                                    FATISL fisl = new FATISL()
                                    {
                                        FATID = Convert.ToInt32(newFatId),
                                        STOKID = -1,
                                        KDV = Convert.ToDouble(KDVOrani, newCulture),
                                        ACIKLAMA = Aciklama,
                                        SATIRIND = fSatirInd,
                                        SATIRINDT = fSatirIndT,
                                        ADET = Convert.ToDouble(Miktar, newCulture),
                                        FADET = Convert.ToDouble(Miktar, newCulture),
                                        FBIRIM = Utils.HedefToKaynakBirim(Birim),
                                        BFIYAT = Convert.ToDouble(Tutar, newCulture) / Convert.ToDouble(Miktar, newCulture),
                                        FBFIYAT = Convert.ToDouble(Tutar, newCulture) / Convert.ToDouble(Miktar, newCulture),
                                        ARATOPLAM = Convert.ToDouble(Tutar, newCulture)
                                    };

                                    // The line is added through the header's FATISL collection, so
                                    // the single SaveChanges below writes the header and its lines
                                    // together.
                                    theFatura.FATISL.Add(fisl);
                                    
                                    i += 1;
                                    firstNode = firstNode.NextSibling;
                                    // The loop moves on only while the next sibling is named
                                    // 'cac:InvoiceLine' with exactly that prefix. The first
                                    // sibling with another name ends it, so the invoice lines must
                                    // be contiguous.
                                    if ((firstNode != null) && (firstNode.Name == "cac:InvoiceLine")) Node = firstNode; else Node = null;
                                };

                                // When the per-line rates of all lines add up to 0, the
                                // document-level tax amount is used instead.
                                if (theFatura.KDV == 0 && Convert.ToDouble(GetToplamKdv(), newCulture) > 0)
                                    theFatura.KDV = Convert.ToDouble(GetToplamKdv(), newCulture);

                                // Writes the header, its lines and the tax total in one call; the
                                // confirmation message follows only when that call succeeds.
                                etsDb.SaveChanges();
                                Utils.ShowProcessForm(GetFatNo() + " nolu fatura içeri alındı...");

                            }
                            catch (DbEntityValidationException dbEx)
                            {
                                // Entity validation failures are shown one per property, each with
                                // its message, and nothing is saved.
                                foreach (var validationErrors in dbEx.EntityValidationErrors)
                                {
                                    foreach (var validationError in validationErrors.ValidationErrors)
                                    {
                                        Utils.ShowProcessForm(string.Format("Özellik: {0} Hata: {1}",
                                            validationError.PropertyName,
                                            validationError.ErrorMessage));
                                    }
                                }
                            }
                            catch (System.ComponentModel.DataAnnotations.ValidationException ex)
                            {
                                Utils.ShowProcessForm(ex.ValidationAttribute.ErrorMessage);
                            }
                            catch (Exception ex)
                            {
                                // Shows the innermost message up to two levels down, which for
                                // Entity Framework update errors is usually the database's own
                                // message.
                                if (ex.InnerException != null)
                                {
                                    if (ex.InnerException.InnerException != null)
                                        Utils.ShowProcessForm(ex.InnerException.InnerException.Message);
                                    else
                                        Utils.ShowProcessForm(ex.InnerException.Message);
                                }
                                else
                                    Utils.ShowProcessForm(ex.Message);
                            }
                        }
                        else
                        {
                            // Reached when a stored invoice with the same UUID counts as a
                            // duplicate; nothing is written.
                            Utils.ShowProcessForm(GetFatNo() + " numaralı fatura zaten kayıtlı.");
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Fatura v3
                    // The v3 path resolves the branch once and reuses subeId for SUBEID.
                    string subeId = GetSubeId();

                    if (subeId != "")
                    {
                        Guid guid = new Guid(GetGuid());
                        // A fresh v3 context for this invoice, separate from the main form's etsV3
                        // that GetCariId writes through.
                        ETSv3Entities etsV3 = new ETSv3Entities();
                        etsV3.Database.Connection.ConnectionString = Utils.EtsConStr;
                        // Unlike v4, any stored invoice with this UUID counts as a duplicate,
                        // whatever its status.
                        if (etsV3.FATURA.Where(x => x.UUID == guid).FirstOrDefault() == null)
                        {
                            ETSv3_FATURA theFatura = new ETSv3_FATURA();
                            Utils.ShowProcessForm(GetFatNo() + " nolu fatura içeri alınıyor...");

                            // v3 also sets KAPALI to false, KURUMTIPI to 0 and TURADI from
                            // GetTurAdi, and copies FATNO into EFATNO.
                            theFatura.KAPALI = false;
                            theFatura.TURADI = GetTurAdi();
                            theFatura.FATID = Convert.ToInt32(newFatId);
                            theFatura.SUBEID = Convert.ToInt32(subeId);
                            theFatura.TUR = 1;
                            theFatura.KURUMTIPI = 0;
                            theFatura.CARIID = Convert.ToInt32(GetCariId());
                            theFatura.TARIH = Convert.ToDateTime(GetTarih());
                            theFatura.VADE = Convert.ToDateTime(GetTarih());
                            theFatura.FATNO = GetFatNo();
                            theFatura.UNVANI = GetUnvan();
                            theFatura.ADRES1 = GetAdres1();
                            theFatura.ADRES2 = GetAdres2();
                            theFatura.ADRES3 = GetAdres3();
                            string VD = GetVD();
                            theFatura.VD = VD.Length > 20 ? VD.Substring(0, 20) : VD;
                            theFatura.VDNO = GetVDNO();
                            theFatura.DOVIZKODU = GetDoviz();
                            theFatura.TOPLAM = Convert.ToDouble(GetToplamTutar(), newCulture);
                            theFatura.KDV = 0;
                            theFatura.GTOPLAM = Convert.ToDouble(GetGenelToplam(), newCulture);
                            theFatura.SIND = Convert.ToDouble(GetIndirimToplam(), newCulture);
                            theFatura.DTOPLAM = Convert.ToDouble(GetDvzToplam(), newCulture);
                            // Parsed without newCulture; GetKur always returns '1', so the culture
                            // makes no difference.
                            theFatura.DKURU = Convert.ToDouble(GetKur());
                            string fisAciklama = GetAciklama();
                            theFatura.ACIKLAMA = fisAciklama.Substring(0, fisAciklama.Length > 100 ? 100 : fisAciklama.Length);
                            theFatura.EFATURADURUM = 1;
                            theFatura.EFATNO = theFatura.FATNO;

                            theFatura.UUID = guid;

                            try
                            {
                                etsV3.FATURA.Add(theFatura);

                                // Same line walk as v4, except that the unit is stored as read and
                                // a placeholder stock row is ensured for each line.
                                Node = XMLHelper.SelectSingleNode(XMLDoc.DocumentElement, "InvoiceLine", "");
                                XmlNode firstNode = Node;
                                while (Node != null)
                                {
                                    Node = XMLHelper.SelectSingleNode(Node, "InvoicedQuantity", "");
                                    if (Node.Attributes["unitCode"].Value == "")
                                        throw new ArgumentException("Birim cinsi bulunamadı! Satır No :" + i.ToString());

                                    double fSatirInd, fSatirIndT;
                                    fSatirInd = 0;
                                    fSatirIndT = 0;

                                    XmlNode node = XMLHelper.SelectSingleNode(Node.ParentNode, "AllowanceCharge/ChargeIndicator", "");
                                    if (Utils.innerText(node) == "false")
                                    {
                                        node = XMLHelper.SelectSingleNode(Node.ParentNode, "AllowanceCharge/MultiplierFactorNumeric", "");
                                        if (Utils.innerText(node) != "" && Convert.ToDouble(Utils.innerText(node), newCulture) > 0)
                                        {
                                            fSatirInd = Convert.ToDouble(Utils.innerText(node), newCulture) * 100;
                                            node = XMLHelper.SelectSingleNode(Node.ParentNode, "AllowanceCharge/Amount", "");
                                            fSatirIndT = Convert.ToDouble(Utils.innerText(node), newCulture);
                                        }
                                    }


                                    string Birim = Node.Attributes["unitCode"].Value;
                                    string Miktar;
                                    if (Node.InnerText.Trim() != "") Miktar = Utils.innerText(Node); else Miktar = "1";

                                    Node = XMLHelper.SelectSingleNode(Node.ParentNode, "Item/Name", "");
                                    string Aciklama = Utils.innerText(Node);

                                    XmlNode node2 = XMLHelper.SelectSingleNode(Node.ParentNode.ParentNode, "TaxTotal/TaxSubtotal/Percent", "");
                                    string KDVOrani;
                                    if (Utils.innerText(node2) != "") KDVOrani = Utils.innerText(node2); else KDVOrani = "0";

                                    node2 = XMLHelper.SelectSingleNode(Node.ParentNode.ParentNode, "TaxTotal/TaxSubtotal/TaxAmount", "");
                                    string KDVTutar;
                                    if (Utils.innerText(node2) != "") KDVTutar = Utils.innerText(node2); else KDVTutar = "0";

                                    string Tutar;
                                    node2 = XMLHelper.SelectSingleNode(Node.ParentNode.ParentNode, "LineExtensionAmount", "");
                                    // The discount is added back to the net line amount, as in v4.
                                    if (Utils.innerText(node2) != "") Tutar = (Convert.ToDouble(Utils.innerText(node2), newCulture) + fSatirIndT).ToString(newCulture); else Tutar = "0";

                                    // Same net-amount-times-rate sum as in v4.
                                    theFatura.KDV = theFatura.KDV + (Convert.ToDouble(Tutar, newCulture) - fSatirIndT) * (Convert.ToDouble(KDVOrani, newCulture) / 100);

                                    // Makes sure a STOK row with STOKID -1 exists before the lines
                                    // refer to it. Because of IF NOT EXISTS, running it again for
                                    // every line has no effect after the first run.
                                    Utils.QRun("IF NOT EXISTS(SELECT * FROM STOK WHERE STOKID=-1) INSERT INTO STOK (STOKID,KODU) VALUES(-1,'-1') ", etsV3, true);

                                    ETSv3_FATISL fisl = new ETSv3_FATISL()
                                    {
                                        FATID = Convert.ToInt32(newFatId),
                                        STOKID = -1,
                                        KDV = Convert.ToDouble(KDVOrani, newCulture),
                                        ACIKLAMA = Aciklama,
                                        FBIRIM = Birim,
                                        SATIRIND = fSatirInd,
                                        SATIRINDT = fSatirIndT,
                                        ADET = Convert.ToDouble(Miktar, newCulture),
                                        FADET = Convert.ToDouble(Miktar, newCulture),
                                        BFIYAT = Convert.ToDouble(Tutar, newCulture) / Convert.ToDouble(Miktar, newCulture),
                                        FBFIYAT = Convert.ToDouble(Tutar, newCulture) / Convert.ToDouble(Miktar, newCulture),
                                        ARATOPLAM = Convert.ToDouble(Tutar, newCulture)
                                    };
                                    theFatura.FATISL.Add(fisl);
                                    
                                    i += 1;
                                    firstNode = firstNode.NextSibling;
                                    if ((firstNode != null) && (firstNode.Name == "cac:InvoiceLine")) Node = firstNode; else Node = null;
                                };

                                // Same fallback to the document-level TaxTotal/TaxAmount as in v4.
                                if (theFatura.KDV == 0 && Convert.ToDouble(GetToplamKdv(), newCulture) > 0)
                                    theFatura.KDV = Convert.ToDouble(GetToplamKdv(), newCulture);

                                etsV3.SaveChanges();
                                Utils.ShowProcessForm(GetFatNo() + " nolu fatura içeri alındı...");

                            }
                            catch (DbEntityValidationException dbEx)
                            {
                                foreach (var validationErrors in dbEx.EntityValidationErrors)
                                {
                                    foreach (var validationError in validationErrors.ValidationErrors)
                                    {
                                        Utils.ShowProcessForm(string.Format("Özellik: {0} Hata: {1}",
                                            validationError.PropertyName,
                                            validationError.ErrorMessage));
                                    }
                                }
                            }
                            catch (System.ComponentModel.DataAnnotations.ValidationException ex)
                            {
                                Utils.ShowProcessForm(ex.ValidationAttribute.ErrorMessage);
                            }
                            catch (Exception ex)
                            {
                                if (ex.InnerException != null)
                                {
                                    if (ex.InnerException.InnerException != null)
                                        Utils.ShowProcessForm(ex.InnerException.InnerException.Message);
                                    else
                                        Utils.ShowProcessForm(ex.InnerException.Message);
                                }
                                else
                                    Utils.ShowProcessForm(ex.Message);
                            }
                        }
                        else
                        {
                            Utils.ShowProcessForm(GetFatNo() + " numaralı fatura zaten kayıtlı.");
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Catches what fails outside the save blocks: the branch lookup, a UUID that is
                // not a GUID, unparsable header dates or totals, or account creation in GetCariId.
                // The message is shown in the same way and the caller continues.
                if (ex.InnerException != null)
                {
                    if (ex.InnerException.InnerException != null)
                        Utils.ShowProcessForm(ex.InnerException.InnerException.Message);
                    else
                        Utils.ShowProcessForm(ex.InnerException.Message);
                }
                else
                    Utils.ShowProcessForm(ex.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Summary rows for the selection dialog. OpenXML replaces the list with a new one each
        /// time the user confirms the file dialog.
        /// </summary>
        List<FaturaSec> FaturaList = null;

        /// <summary>
        /// Appends a summary of the loaded invoice with type 61, which the selection loop later
        /// passes to faturaOlustur. It keeps the file path so that the document can be loaded
        /// again.
        /// </summary>
        private void AddToSelectList(ref List<FaturaSec> FaturaList, string xmlFile)
        {
            FaturaList.Add(new FaturaSec()
            {
                Türü = 61,
                FaturaNo = GetFatNo(),
                FirmaÜnvanı = GetUnvan(),
                VKNo = GetVDNO(),
                GenelToplam = Convert.ToDouble(GetGenelToplam(), newCulture),
                Tarih = Convert.ToDateTime(GetTarih()),
                Tutar = Convert.ToDouble(GetToplamTutar(), newCulture),
                KdvTutar = Convert.ToDouble(GetToplamKdv(), newCulture),
                FileName = xmlFile
            });
            // The discount is derived from the totals rather than read: Tutar minus (GenelToplam
            // minus KdvTutar). For example, Tutar 100, GenelToplam 108 and KdvTutar 18 give 100 −
            // 90 = 10.
            FaturaList[FaturaList.Count - 1].İndirim =
                (FaturaList[FaturaList.Count - 1].Tutar -
                    (FaturaList[FaturaList.Count - 1].GenelToplam - FaturaList[FaturaList.Count - 1].KdvTutar));
        }

        /// <summary>
        /// Loads a document from a string into XMLDoc, so that public readers such as GetFatNo and
        /// GetXSLT can be used without the file dialog.
        /// </summary>
        public void LoadXML(string xml)
        {
            XMLDoc.LoadXml(xml);
        }

        /// <summary>
        /// Runs the whole import from the main form's open dialog. With ShowSelectList false, each
        /// XML is imported and archived as soon as it is read. With it true, only summary rows are
        /// collected, and the import waits for the selection dialog.
        /// </summary>
        public void OpenXML(bool ShowSelectList)
        {
            Utils.FMainForm.OD.Title = "Gelen Fatura(ları) Yüklemek İçin Seçiniz";
            Utils.FMainForm.OD.Filter = "Zarf Dosyası(*.zip)|*.zip|XML Dosya(*.xml)|*.xml";
            // Configures the field's culture before AddToSelectList parses amounts with it.
            newCulture.NumberFormat.CurrencyDecimalSeparator = ".";
            newCulture.NumberFormat.CurrencyGroupSeparator = ",";
            newCulture.NumberFormat.NumberDecimalSeparator = ".";
            newCulture.NumberFormat.NumberGroupSeparator = ",";
            newCulture.NumberFormat.PercentDecimalSeparator = ".";
            newCulture.NumberFormat.PercentGroupSeparator = ",";
            if (Utils.FMainForm.OD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FaturaList = new List<FaturaSec>();
                foreach (string FileName in Utils.FMainForm.OD.FileNames)
                {
                    Utils.ShowProcessForm("Zip dosyası açılıyor...");
                    FileInfo file = new FileInfo(FileName);
                    if (file.Extension.ToLower() == ".zip")
                    {
                        FastZip zip = new FastZip();
                        // Each zip gets its own folder, named by a new GUID, under the e-Fatura
                        // directory of the temp path, so files from different envelopes do not
                        // mix. The extracted files stay there, and selection mode relies on that
                        // because it reloads them by path after the dialog.
                        string tmpDir = Path.GetTempPath() + @"e-Fatura\" + Guid.NewGuid();
                        zip.ExtractZip(FileName, tmpDir, "");

                        // Zips found at the top of the extracted folder are unpacked into the same
                        // folder and then deleted. The list is read only once, so zips inside
                        // those zips are not opened.
                        foreach (string item in Directory.GetFiles(tmpDir, "*.zip"))
                        {
                            zip.ExtractZip(item, tmpDir, "");
                            File.Delete(item);
                        }

                        // Only XML files at the top level of the folder are read.
                        foreach (string xmlFile in Directory.GetFiles(tmpDir, "*.xml"))
                        {
                            XMLDoc.Load(xmlFile);
                            if (ShowSelectList)
                                AddToSelectList(ref FaturaList, xmlFile);
                            else
                            {
                                // An XSLT next to the XML with the same name is copied into the
                                // xslts folder under the supplier's tax number. This happens only
                                // when the target stays inside that folder and does not exist yet,
                                // so the first stylesheet kept for a supplier is never
                                // overwritten.
                                string XSLTFileName = xmlFile.Replace(".xml", ".xslt");
                                if (File.Exists(XSLTFileName))
                                {
                                    string VdNo = GetVDNO();
                                    string path = Application.StartupPath + "\\xslts\\" + VdNo + ".xslt";
                                    if (IsInsideFolder(path, Application.StartupPath + "\\xslts") && !File.Exists(path))
                                        File.Copy(XSLTFileName, path);
                                }
                                // faturaOlustur reports its own errors, so the file is archived
                                // under 'Gelen' whether or not the import succeeded.
                                faturaOlustur(61);
                                Utils.FMainForm.Arsivle(xmlFile, "Gelen");
                            }
                        }
                    }
                    else
                    {
                        // A file without the .zip extension is loaded directly as XML.
                        XMLDoc.Load(FileName);
                        if (ShowSelectList)
                            AddToSelectList(ref FaturaList, FileName);
                        else
                        {
                            string XSLTFileName = FileName.Replace(".xml", ".xslt");
                            if (File.Exists(XSLTFileName))
                            {
                                string VdNo = GetVDNO();
                                string path = Application.StartupPath + "\\xslts\\" + VdNo + ".xslt";
                                if (IsInsideFolder(path, Application.StartupPath + "\\xslts") && !File.Exists(path))
                                    File.Copy(XSLTFileName, path);
                            }
                            faturaOlustur(61);
                            Utils.FMainForm.Arsivle(FileName, "Gelen");
                        }
                    }
                }

                // The list holds rows only in selection mode.
                if (FaturaList.Count > 0)
                {
                    using (FaturaSecList f = new FaturaSecList())
                    {
                        f.bs.DataSource = FaturaList;
                        if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // After OK, every entry in FaturaList is imported. Each document is
                            // reloaded from its saved path, because XMLDoc holds only the last one
                            // read.
                            foreach (FaturaSec item in FaturaList)
                            {
                                XMLDoc.Load(item.FileName);
                                string XSLTFileName = item.FileName.Replace(".xml", ".xslt");
                                if (File.Exists(XSLTFileName))
                                {
                                    string VdNo = GetVDNO();
                                    string path = Application.StartupPath + "\\xslts\\" + VdNo + ".xslt";
                                    if (IsInsideFolder(path, Application.StartupPath + "\\xslts") && !File.Exists(path))
                                        File.Copy(XSLTFileName, path);
                                }
                                // Passes the type stored in the summary row, which AddToSelectList
                                // sets to 61.
                                faturaOlustur(item.Türü);
                                Utils.FMainForm.Arsivle(item.FileName, "Gelen");
                            }
                            Utils.ShowProcessForm("****   İşlem tamamlandı.    *****");
                        }
                        else
                            Utils.ShowProcessForm("****   İşlem iptal edildi.    *****");
                    }
                }
            }
        }
    }
}
