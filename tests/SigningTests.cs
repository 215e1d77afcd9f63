/*
 * Exercises signing end to end with the card file that SMARTCARD_PFX points at: FendaNex.exe as a
 * separate mono process, TelnoNex.Signer and DelphiImporter in process, then CertValidation and
 * the xmlsig samples. Each test gets a fresh temporary folder from Start, which End deletes. Paths
 * are built by plain string concatenation, which works because tmp ends in a directory separator.
 * Signed output is judged by AssertVerifies, which reads what Validation.validate prints. Tests
 * that steer the samples through static SampleBase settings restore those settings in finally
 * blocks, so later tests see the old values.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using ma3api_xmlsignature_test;
using NUnit.Framework;
using tr.gov.tubitak.uekae.esya.api.asn.x509;
using xmlsig.samples.smartcard;
using xmlsig.samples.test;
using xmlsig.samples.utils;
using xmlsig.samples.validation;

namespace eFatura.Tests
{
    /// <summary>
    /// Signing through FendaNex, TelnoNex and xmlsig with the stand-in card data/card.p12
    /// (PIN 1234, issued by data/ca.cer); data/expired.cer is an expired certificate of that issuer.
    /// </summary>
    [TestFixture]
    public class SigningTests
    {
        /// <summary>
        /// The card's PIN. FendaNexWrongPinKeepsFolder passes a different one to reach the failure
        /// path.
        /// </summary>
        const string PIN = "1234";
        /// <summary>
        /// Test data sits beside the test assembly. Card is given to this process in Start and to
        /// the FendaNex child through its own environment.
        /// </summary>
        static readonly string Data = Path.Combine(TestContext.CurrentContext.TestDirectory, "data");
        static readonly string Card = Path.Combine(Data, "card.p12");
        /// <summary>
        /// This is the per-test folder, always ending in a separator, so tmp + "name" names a path
        /// inside it.
        /// </summary>
        string tmp;

        [SetUp]
        public void Start()
        {
            // A new GUID for each test keeps tests from sharing a folder. The trailing separator
            // lets every test append names directly.
            tmp = Path.Combine(Path.GetTempPath(), "esya-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(tmp);
            // The in-process signing calls run with this set. The FendaNex child gets the same
            // value from psi in FendaNex().
            Environment.SetEnvironmentVariable("SMARTCARD_PFX", Card);
        }

        [TearDown]
        public void End()
        {
            // The recursive delete also removes what the signers wrote, such as Gonder and the
            // extracted out folders.
            Directory.Delete(tmp, true);
        }

        /// <summary>
        /// Builds a minimal UBL invoice with an empty ExtensionContent slot and the given ID.
        /// DelphiImporterImzalatZipsSignedInvoices expects D1.xml and D2.xml for IDs D1 and D2, so
        /// there the ID names the output file.
        /// </summary>
        static string Invoice(string id)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<Invoice xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:Invoice-2\""
                + " xmlns:ext=\"urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2\""
                + " xmlns:cbc=\"urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2\">\n"
                + "  <ext:UBLExtensions>\n    <ext:UBLExtension>\n      <ext:ExtensionContent/>\n    </ext:UBLExtension>\n  </ext:UBLExtensions>\n"
                + "  <cbc:ID>" + id + "</cbc:ID>\n  <cbc:PayableAmount currencyID=\"TRY\">118.00</cbc:PayableAmount>\n</Invoice>\n";
        }

        /// <summary>
        /// The result is only seen as printed text, so console output is captured while validation
        /// runs. The old writer is restored even if validate throws, and the file name becomes the
        /// assertion message.
        /// </summary>
        static void AssertVerifies(string file)
        {
            TextWriter old = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            try { Validation.validate(file); }
            finally { Console.SetOut(old); }
            StringAssert.Contains("type=\"VALID\"", printed.ToString(), file);
        }

        /// <summary>Runs FendaNex.exe under mono with a key waiting on its input; returns what it wrote to stderr.</summary>
        static string FendaNex(params string[] args)
        {
            // Every argument is quoted so that paths with spaces reach FendaNex as one argument.
            // Only stderr is redirected, because that is what the tests compare.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(TestContext.CurrentContext.TestDirectory, "FendaNex.exe") + "\" "
                + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardInput = true };
            psi.EnvironmentVariables["SMARTCARD_PFX"] = Card;
            // MONO_IOMAP=all lets mono resolve paths regardless of case and slash direction.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                // A line is written and the input closed before anything is read, so a wait for a
                // key is met rather than blocking. Stderr is read to the end before WaitForExit,
                // so a full pipe cannot stall the child.
                p.StandardInput.WriteLine("x");
                p.StandardInput.Close();
                string err = p.StandardError.ReadToEnd();
                // The 60-second cap turns a hung child into a test failure rather than a hung run.
                Assert.IsTrue(p.WaitForExit(60000), "FendaNex did not end");
                return err;
            }
        }

        [Test]
        public void FendaNexSignsFolderIntoZipUnderGonder()
        {
            // The folder name paket is expected back as the zip name, placed under Gonder/<today>
            // beside the XML folder.
            string folder = Directory.CreateDirectory(tmp + "XML/paket").FullName;
            File.WriteAllText(Path.Combine(folder, "A1.uxml"), Invoice("A1"));
            File.WriteAllText(Path.Combine(folder, "A2.uxml"), Invoice("A2"));

            // An empty stderr is the success signal here.
            Assert.AreEqual("", FendaNex(folder, PIN));

            string zip = tmp + "Gonder/" + DateTime.Now.ToString("yyyy-MM-dd") + "/paket.zip";
            // A successful run removes the input folder. The wrong-PIN test checks that it stays.
            Assert.IsFalse(Directory.Exists(folder));
            ZipFile.ExtractToDirectory(zip, tmp + "out");
            // The .uxml inputs come back as .xml entries inside the zip.
            CollectionAssert.AreEquivalent(new[] { "A1.xml", "A2.xml" }, Directory.GetFiles(tmp + "out").Select(Path.GetFileName));
            AssertVerifies(tmp + "out/A1.xml");
            AssertVerifies(tmp + "out/A2.xml");
        }

        [Test]
        public void FendaNexWrongPinKeepsFolder()
        {
            string folder = Directory.CreateDirectory(tmp + "XML/paket").FullName;
            File.WriteAllText(Path.Combine(folder, "A1.uxml"), Invoice("A1"));

            // The error text goes to stderr. The input file stays, and no Gonder folder is
            // created.
            StringAssert.Contains("PIN hatalı", FendaNex(folder, "9999"));

            Assert.IsTrue(File.Exists(Path.Combine(folder, "A1.uxml")));
            Assert.IsFalse(Directory.Exists(tmp + "Gonder"));
        }

        [Test]
        public void FendaNexSignsOneFile()
        {
            File.WriteAllText(tmp + "in.xml", Invoice("B1"));
            File.WriteAllText(tmp + "out.xml", new string('x', 20000));   // an earlier, longer file is replaced whole

            // In the single-file form the arguments are input, output, PIN.
            Assert.AreEqual("", FendaNex(tmp + "in.xml", tmp + "out.xml", PIN));

            // Validation reads the whole file, so any leftover tail of the 20000 x's would make it
            // fail.
            AssertVerifies(tmp + "out.xml");
        }

        [Test]
        public void FendaNexWithMissingArgumentsTakesFallbackAndWaitsForKey()
        {
            File.WriteAllText(tmp + "in.xml", Invoice("B1"));

            // With the output and PIN missing, FendaNex names another file in its stderr and then
            // waits for a key, which the line written in FendaNex() supplies.
            string err = FendaNex(tmp + "in.xml");

            StringAssert.Contains("FATURA2013_09_016.xml", err);
            StringAssert.Contains("Press any key to continue...", err);
        }

        [Test]
        public void TelnoNexSignReturnsOk()
        {
            File.WriteAllText(tmp + "in.xml", Invoice("C1"));

            // TelnoNex reports through its return string; "OK" goes with a written output file.
            Assert.AreEqual("OK", TelnoNex.Signer.Sign(tmp + "in.xml", tmp + "out.xml", PIN));

            AssertVerifies(tmp + "out.xml");
        }

        [Test]
        public void TelnoNexSignReturnsErrorTextForMissingInput()
        {
            // yok.xml is never created. The returned text names the missing file, and no output
            // appears.
            string result = TelnoNex.Signer.Sign(tmp + "yok.xml", tmp + "out.xml", PIN);

            StringAssert.Contains("yok.xml", result);
            Assert.IsFalse(File.Exists(tmp + "out.xml"));
        }

        [Test]
        public void DelphiImporterImzalatZipsSignedInvoices()
        {
            Directory.CreateDirectory(tmp + "XML");

            // Imzalat takes XML texts rather than files, plus a folder path ending in a separator.
            // It returns "ok" and, as the last assertion checks, leaves that folder empty.
            Assert.AreEqual("ok", new DelphiImporter().Imzalat(new[] { Invoice("D1"), Invoice("D2") }, tmp + "XML/", PIN));

            // Single() also checks that both invoices went into one zip for today.
            string zip = Directory.GetFiles(tmp + "Gonder/" + DateTime.Now.ToString("yyyy-MM-dd")).Single();
            ZipFile.ExtractToDirectory(zip, tmp + "out");
            CollectionAssert.AreEquivalent(new[] { "D1.xml", "D2.xml" }, Directory.GetFiles(tmp + "out").Select(Path.GetFileName));
            AssertVerifies(tmp + "out/D1.xml");
            AssertVerifies(tmp + "out/D2.xml");
            CollectionAssert.IsEmpty(Directory.GetFileSystemEntries(tmp + "XML"));
        }

        [Test]
        public void DelphiImporterImzalatRejectsEmptyXml()
        {
            // One blank entry rejects the whole batch, even though D1 is valid, and nothing is
            // zipped.
            Assert.AreEqual("Boş xml olamaz!", new DelphiImporter().Imzalat(new[] { Invoice("D1"), " " }, tmp + "XML/", PIN));
            Assert.IsFalse(Directory.Exists(tmp + "Gonder"));
        }

        [Test]
        public void DelphiImporterReadCertificateGivesCardCertificateSerial()
        {
            // The serial number that .NET reads from the p12 must equal what readCertificate
            // returns.
            Assert.AreEqual(new X509Certificate2(Card, PIN).SerialNumber, new DelphiImporter().readCertificate());
        }

        /// <summary>Writes the test policy under a ROOT_DIR of its own, trusting the given files.</summary>
        static bool ValidateUnderPolicy(ECertificate certificate, string root, params string[] trusted)
        {
            // The generated policy lists only the given files as trusted, and it is written
            // beneath the root that is set as ROOT_DIR just below.
            Directory.CreateDirectory(root + "docs/config/test");
            File.WriteAllText(root + "docs/config/test/certval-policy-test.xml", "<ValidationPolicy>"
                + string.Concat(trusted.Select(t => "<TrustedCertificate file=\"" + Path.Combine(Data, t) + "\"/>")) + "</ValidationPolicy>");
            // ROOT_DIR is static, so it is put back in finally even when validation throws.
            string old = SampleBase.ROOT_DIR;
            SampleBase.ROOT_DIR = root;
            try { return CertValidation.validateCertificate(certificate); }
            finally { SampleBase.ROOT_DIR = old; }
        }

        [Test]
        public void CertValidationAcceptsCardCertificateChainingToTrustedRoot()
        {
            Assert.IsTrue(ValidateUnderPolicy(SampleBase.CERTIFICATE, tmp, "ca.cer"));
        }

        [Test]
        public void CertValidationRejectsExpiredAndUntrustedCertificates()
        {
            // There are two rejections: the expired certificate despite its trusted issuer, and
            // the card certificate when only the expired one is trusted.
            Assert.IsFalse(ValidateUnderPolicy(new ECertificate(File.ReadAllBytes(Path.Combine(Data, "expired.cer"))), tmp, "ca.cer"));
            Assert.IsFalse(ValidateUnderPolicy(SampleBase.CERTIFICATE, tmp, "expired.cer"));
        }

        [Test]
        public void SignBigFileSignsBigEnvelope()
        {
            // BASE_DIR and PIN are static settings of the samples. Pointing BASE_DIR at tmp keeps
            // their files inside the test folder.
            string oldBase = SampleBase.BASE_DIR, oldPin = SampleBase.PIN;
            SampleBase.BASE_DIR = tmp;
            SampleBase.PIN = PIN;
            try
            {
                // The steps follow the sample's order: static setUp, then the big XML, then the
                // enveloped signature over it.
                SignBigFile.setUp();
                SignBigFile fixture = new SignBigFile();
                fixture.createBigXml();
                fixture.createEnveloped();
            }
            finally { SampleBase.BASE_DIR = oldBase; SampleBase.PIN = oldPin; }

            AssertVerifies(tmp + SignBigFile.SIGNATURE_FILENAME);
        }

        [Test]
        public void SmartCardSignerWritesDetachedSignature()
        {
            string oldBase = SampleBase.BASE_DIR, oldPin = SampleBase.PIN;
            SampleBase.BASE_DIR = tmp;
            SampleBase.PIN = PIN;
            File.WriteAllText(tmp + "sample.txt", "imzalanacak veri");
            // A longer existing signature file is placed first, so a passing check shows the new
            // signature replaced it entirely.
            File.WriteAllText(tmp + SmartCardSigner.SIGNATURE_FILENAME, new string('x', 20000));
            try { new SmartCardSigner().createDetachedBesWithSmartCard(); }
            finally { SampleBase.BASE_DIR = oldBase; SampleBase.PIN = oldPin; }

            AssertVerifies(tmp + SmartCardSigner.SIGNATURE_FILENAME);
        }
    }
}
