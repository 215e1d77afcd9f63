/*
 * Signs a batch of XML invoices and packs the results, exposed as a COM-visible class. Imzalat
 * writes each input string to a new GUID-named folder as an .uxml file named after its ID element.
 * It then hands each file to the shared SignedInfoEnveloped instance for an enveloped signature
 * and zips the signed .xml files into a dated Gonder folder two levels above the batch folder.
 * readCertificate goes through the same instance, so the certificate and signer it caches carry
 * over between calls. askOption shows a list dialog and returns the chosen index or -1;
 * selectCertificate and createEnvelopedBes use it when there are several certificates or readers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using NUnit.Framework;
using tr.gov.tubitak.uekae.esya.api.asn.x509;
using tr.gov.tubitak.uekae.esya.api.certificate.validation;
using tr.gov.tubitak.uekae.esya.api.certificate.validation.policy;
using tr.gov.tubitak.uekae.esya.api.common;
using tr.gov.tubitak.uekae.esya.api.common.crypto;
using tr.gov.tubitak.uekae.esya.api.common.util;
using tr.gov.tubitak.uekae.esya.api.common.util.bag;
using tr.gov.tubitak.uekae.esya.api.smartcard.gui;
using tr.gov.tubitak.uekae.esya.api.smartcard.pkcs11;
using tr.gov.tubitak.uekae.esya.api.xmlsignature;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.config;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.model;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.util;
using xmlsig.samples.attributes;
namespace ma3api_xmlsignature_test
{
    /// <summary>
    /// The fixed GUID and the AutoDual class interface give COM clients a stable class identity and
    /// an interface built from the public methods.
    /// </summary>
    [GuidAttribute("8C6DAD17-0612-4166-AD35-3A55DDEAF62E")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DelphiImporter : DelphiAraYuz
    {
        /// <summary>
        /// Card session opened by createEnvelopedBes on the reader the user picked.
        /// </summary>
        protected IBaseSmartCard bsc;
        /// <summary>
        /// Signer taken from the card after login and used for the signature in createEnvelopedBes.
        /// </summary>
        protected BaseSigner mSigner;
        /// <summary>
        /// A single instance for the life of the importer, so its cached certificate and signer are
        /// reused by every Imzalat and readCertificate call.
        /// </summary>
        protected SignedInfoEnveloped env = new SignedInfoEnveloped();

        /// <summary>
        /// Shows the SlotList dialog with aSecenekList as its entries. Any result other than OK
        /// gives -1; otherwise the result is the selected index into aSecenekList.
        /// </summary>
        public static int askOption(Control aParent, Icon aIcon,
                                  string[] aSecenekList, string aBaslik, string[] aOptions)
        {
            SlotList list = new SlotList(null, aIcon, aSecenekList, aBaslik);
            DialogResult dr = list.ShowDialog();
            if (dr != DialogResult.OK)
                return -1;
            return list.getSelectedIndex();
        }

        public string test(string aa, string bb)
        {
            return aa;
        }

        /// <summary>
        /// Returns the serial number of the card's signature certificate as found by env, or an
        /// empty string if fetching it throws.
        /// </summary>
        public string readCertificate()
        {
            return env.readCertificate();
        }
        /// <summary>
        /// Returns "ok" on success; on failure it returns an error message instead of throwing.
        /// XMLPath is joined by plain concatenation, so it must end with a backslash. For example,
        /// XMLPath C:\a\b\ gives a batch folder C:\a\b\&lt;guid&gt;\, and an invoice with ID ABC1
        /// is saved there as ABC1.uxml and signed to ABC1.xml.
        /// </summary>
        public string Imzalat(string[] FaturaXML, string XMLPath, string Password)
        {
            // A fresh GUID per call keeps each batch in its own folder, and that folder name later
            // becomes the zip file name.
            string UnsignedPath = XMLPath + Guid.NewGuid() + "\\";
            if (!Directory.Exists(UnsignedPath)) Directory.CreateDirectory(UnsignedPath);
            foreach (var item in FaturaXML)
            {
                try
                {
                    // Any failure in this loop returns its message at once, so later inputs are
                    // not saved and nothing is signed.
                    if (item.Trim() == "") throw new Exception("Boş xml olamaz!");
                    XmlDocument XMLDocument = new XmlDocument();
                    XMLDocument.LoadXml(item);
                    // The invoice number names the file, so two inputs with the same ID write to
                    // the same path and the later one replaces the earlier.
                    string FaturaNo = XMLHelper.SelectSingleNode(XMLDocument.DocumentElement, "ID", "").InnerText;
                    if (UnsignedPath != "")
                    {
                        // Resolving the full path and checking that it still starts with the batch
                        // folder rejects IDs such as ..\x that would escape the folder. The
                        // comparison ignores case, as Windows paths do.
                        string UnsignedFile = Path.GetFullPath(UnsignedPath + FaturaNo + ".uxml");
                        if (!UnsignedFile.StartsWith(Path.GetFullPath(UnsignedPath), StringComparison.OrdinalIgnoreCase))
                            throw new Exception("Geçersiz fatura numarası: " + FaturaNo);
                        XMLDocument.Save(UnsignedFile);
                    }
                }
                catch (Exception e)
                {
                    return e.Message;
                }
            }
            string signedFile = "";
            try
            {
                if (Directory.Exists(UnsignedPath))
                {
                    // ToList takes a snapshot, so deleting files inside the loop does not disturb
                    // it. signedFile ends up holding the last file processed.
                    foreach (var item in Directory.GetFiles(UnsignedPath, "*.uxml").ToList())
                    {
                        // Cuts the five-character ".uxml" suffix and appends ".xml", so ABC1.uxml
                        // becomes ABC1.xml in the same folder.
                        signedFile = item.Substring(0, item.Length - 5) + ".xml";
                        // Uses the password passed to Imzalat; env builds its card signer on the
                        // first file and reuses it for the rest.
                        env.createEnvelopedBESWithNewC14NToSignedInfo(item, signedFile, Password);
                        // Removing the unsigned file leaves only signed .xml files in the folder
                        // that is zipped below.
                        File.Delete(item);
                    }
                    // signedFile stays empty when no file was signed, and then no zip is made.
                    if (signedFile != "")
                    {
                        FileInfo fi = new FileInfo(signedFile);
                        // fi.Directory is the batch folder, so Parent.Parent is two levels up. For
                        // XMLPath C:\a\b\ the batch folder is C:\a\b\<guid>, its grandparent is
                        // C:\a, and the zip goes to C:\a\Gonder\<today as yyyy-MM-dd>\<guid>.zip.
                        string ZipPath = fi.Directory.Parent.Parent.FullName + "\\Gonder\\" + DateTime.Now.ToString("yyyy-MM-dd") + "\\";
                        if (!Directory.Exists(ZipPath)) Directory.CreateDirectory(ZipPath);

                        string paketAdi = fi.Directory.Name;
                        string zipFile = ZipPath + paketAdi + ".zip";
                        FastZip zip = new FastZip();
                        // Recursive zip of the whole batch folder into a single archive named
                        // after the GUID.
                        zip.CreateZip(zipFile, UnsignedPath, true, "");
                        // The batch folder is deleted only after the zip is written, so from here
                        // on the signed files exist only inside the archive.
                        fi.Directory.Delete(true);
                    }
                    return "ok";
                }
                return UnsignedPath + " bulunamadı!";
            }
            catch (Exception e)
            {
                // Prefers the inner exception's message when one is present, otherwise the outer
                // message.
                if (e.InnerException != null) return e.InnerException.Message;
                return e.Message;
            }
        }
        /// <summary>
        /// With both flags false every certificate qualifies. Returns null if the user cancels the
        /// list.
        /// </summary>
        private ECertificate selectCertificate(bool checkIsQualified, bool checkBeingNonQualified, List<byte[]> aCerts)
        {
            // A null list passes this check and then fails in the foreach below with a
            // NullReferenceException.
            if (aCerts != null && aCerts.Count == 0)
                throw new ESYAException("Kartta sertifika bulunmuyor");

            // Asking for both qualified and non-qualified is rejected before any certificate is
            // parsed.
            if (checkIsQualified && checkBeingNonQualified)
                throw new ESYAException("Bir sertifika ya nitelikli sertifikadir, ya niteliksiz sertifikadir. Hem nitelikli hem niteliksiz olamaz");

            List<ECertificate> matchingCerts = new List<ECertificate>();
            foreach (var aCert in aCerts)
            {
                ECertificate c = new ECertificate(aCert);
                if (checkIsQualified)
                {
                    if (c.isQualifiedCertificate())
                        matchingCerts.Add(c);
                }
                else if (checkBeingNonQualified)
                {
                    if (!c.isQualifiedCertificate())
                        matchingCerts.Add(c);
                }
                else
                {
                    matchingCerts.Add(c);
                }
            }

            ECertificate cert = null;

            //Secilecek nitelikli veya niteliksiz sertifika yoksa hata firlat
            if (matchingCerts.Count == 0)
            {
                //Nitelikli sertifika eklemek gerekiyor ama kartta nitelikli sertifika yoksa hata firlat
                if (checkIsQualified)
                    throw new ESYAException("Kartta nitelikli sertifika bulunmuyor");

                //Niteliksiz sertifika eklemek gerekiyor ama kartta niteliksiz sertifika yoksa hata firlat
                if (checkBeingNonQualified)
                    throw new ESYAException("Kartta niteliksiz sertifika bulunmuyor");
            }//Tek secilecek nitelikli veya niteliksiz sertifika varsa direk cert'e ata
            else if (matchingCerts.Count == 1)
            {
                cert = matchingCerts[0];
            }//Birden fazla secilecek sertifika varsa, secim yapilabilmesi icin listele
            else
            {
                //Secim yapabilmek icin sertifika listesi hazirla
                String[] options = new String[matchingCerts.Count];
                for (int i = 0; i < matchingCerts.Count; i++)
                {
                    // Entries show only the subject common name, so two certificates with the same
                    // name look identical in the list.
                    options[i] = matchingCerts[i].getSubject().getCommonNameAttribute();
                }
                //Listeden Sertifika sec
                // Options are built in matchingCerts order, so the returned index maps straight back.
                int selected = askOption(null, null,
                        options, "Sertifika Listesi", new[] { "Tamam" });

                //Cancel Secildi, imza atilmamali, hicbir degisiklik yapmadan cikilmali
                if (selected < 0)
                    cert = null;
                else
                    //Secilen sertifikayi cert'e ata
                    cert = matchingCerts[selected];
            }

            return cert;
        }


        /// <summary>
        /// Loads the license XML from the given file; FileMode.Open throws if the file does not
        /// exist.
        /// </summary>
        private static void TestEnvelopedSignatureInitialize(String lisansFilePath)
        {
            LicenseUtil.setLicenseXml(new FileStream(lisansFilePath, FileMode.Open));
        }
        /// <summary>
        /// Signs envelopeDoc with a BES signature that references the element with id data1. It
        /// uses a reader and certificate chosen by the user and logs in with pinNo, then saves the
        /// document under a fixed output folder beneath c:\efaturaportal.
        /// </summary>
        private void createEnvelopedBes(XmlDocument envelopeDoc, String configxml, String lisansyol, String pinNo, bool nitelik)
        {
            string rootPath = "c:\\efaturaportal\\";
            TestEnvelopedSignatureInitialize(rootPath + "lisans\\lisans.xml");
            String SIGNATURE_FILENAME = "sig_bes_enveloped.xsig";
            String BASE_DIR = rootPath + "\\api-xmlsignature\\docs\\config\\";
            Context context = new Context(BASE_DIR);
            context.Config = new Config(rootPath + "xmlsignature-config.xml");
            // configxml is a directory prefix; the config file name is appended to it.
            configxml += "xmlsignature-config.xml";
            context.Config = new Config(configxml);
            context.Document = envelopeDoc;

            XMLSignature signature = new XMLSignature(context, false);
            signature.SigningTime = DateTime.Now;
            // Appending the signature element under the root makes the signature sit inside the
            // signed document.
            envelopeDoc.DocumentElement.AppendChild(signature.Element);

            // "#data1" refers to the element with that id in the same document.
            signature.addDocument("#data1", "text/xml", false);

            var terminals = SmartOp.getCardTerminals();
            string selectedReader = "";
            if (terminals == null || terminals.Length == 0)
                throw new SmartCardException("Kart takılı kart okuyucu bulunamadı");

            // A single reader is used without asking; with several, the user picks one, and
            // cancelling returns before anything is signed or saved.
            int selected = 0;
            if (terminals.Length == 1)
                selectedReader = terminals[selected];
            else
            {
                selected = askOption(null, null,
                        terminals, "Okuyucu Listesi", new[] { "Tamam" });

                //Cancel Secildi, imza atilmamali
                if (selected < 0)
                    return;
                selectedReader = terminals[selected];
            }
            MessageBox.Show("1");
            // The pair holds the slot number (mObj1), used to open the session, and the card type
            // (mObj2), used to build the PKCS#11 card object.
            Pair<long, CardType> slotCard = SmartOp.getSlotAndCardType(selectedReader);
            MessageBox.Show("2");
            bsc = new P11SmartCard(slotCard.getmObj2());
            bsc.openSession(slotCard.getmObj1());
            // Only the card's signature certificates are offered, and both flags are false, so
            // qualified and non-qualified certificates are both accepted.
            List<byte[]> certList = bsc.getSignatureCertificates();
            ECertificate cert = selectCertificate(false, false, certList);
            //Cancel Secildi, imza atilmamali
            if (cert == null)
                return;
            signature.addKeyInfo(cert);
            // Sign with smartcard signer
            bsc.login(pinNo);
            // The card signs with RSA over SHA-256.
            mSigner = bsc.getSigner(cert, Algorithms.SIGNATURE_RSA_SHA256);
            signature.sign(mSigner);

            //write to file
            String outputPath = rootPath + "\\docs\\samples\\signatures\\output\\";
            Directory.CreateDirectory(outputPath);
            String output = outputPath + SIGNATURE_FILENAME;
            // The output file name is fixed, so each call overwrites the previous signed file.
            envelopeDoc.Save(output);
            MessageBox.Show("xml imza atıldı... imzalı dosya yeri:" + outputPath);

        }
    }

}
