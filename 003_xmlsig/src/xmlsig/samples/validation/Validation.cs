/*
 * Parses an XML signature from a file, verifies it and prints the result as XML to the console. It
 * then prints a separate result for each counter signature found in the unsigned signature
 * properties. validate builds a Context at BASE_DIR carrying the policy resolver from
 * getPolicyResolver, and parses the file with it. It reads the signing certificate and loads a
 * certificate validation policy chosen by the certificate's type. After that it calls verify with
 * no arguments. validateGeneral runs validate on one fixed absolute path. setUp configures log4net
 * and loads the license once for the fixture.
 */
using log4net.Config;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using tr.gov.tubitak.uekae.esya.api.asn.x509;
using tr.gov.tubitak.uekae.esya.api.certificate.validation;
using tr.gov.tubitak.uekae.esya.api.certificate.validation.check.certificate;
using tr.gov.tubitak.uekae.esya.api.certificate.validation.policy;
using tr.gov.tubitak.uekae.esya.api.xmlsignature;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.document;
using tr.gov.tubitak.uekae.esya.api.xmlsignature.model.xades;
using xmlsig.samples.utils;

namespace xmlsig.samples.validation
{
	[TestFixture]
	public class Validation : SampleBase
	{
        [OneTimeSetUp]
        public static void setUp()
        {
            XmlConfigurator.Configure(new FileInfo(ROOT_DIR + "config\\log4net.xml"));
            loadLicense();
        }

		public static void validate(String fileName)
		{
            Context context = new Context(BASE_DIR);
			// The resolver is registered before parsing because parse receives this context.
			context.addExternalResolver(getPolicyResolver());
			XMLSignature signature = XMLSignature.parse(new FileDocument(new FileInfo(fileName)), context);

            //Parametreolarak gönderilen dosyadan verileri çekilir.
			ECertificate signingCertificate = signature.SigningCertificate;

            //Dogrulama ilkeleri olusturulur
            ValidationPolicy policy;
            // A certificate for which isMaliMuhurCertificate returns true gets the malimuhur
            // policy file; every other certificate gets the test policy file.
            if (signingCertificate.isMaliMuhurCertificate())
            {
                //Dogrulama ilkeleri olusturulur
                String policyPath = ROOT_DIR + "/docs/config/test/certval-policy-malimuhur.xml";
                policy = PolicyReader.readValidationPolicy(policyPath);

                //Dogrulama ilkeleri verilerek validation system olusturulur
                ValidationSystem vs = CertificateValidation.createValidationSystem(policy);
            }
            else
            {
                //Dogrulama ilkeleri olusturulur
                String policyPath = ROOT_DIR + "/docs/config/test/certval-policy-test.xml";
                policy = PolicyReader.readValidationPolicy(policyPath);

                //Dogrulama ilkeleri verilerek validation system olusturulur
                ValidationSystem vs =  CertificateValidation.createValidationSystem(policy);
            } 

    
            //Validasyon işlemi gerçekleştirilir
            ValidationResult vr = signature.verify();

            //Validation sonucu ekrana yazdırılır
            Console.WriteLine(vr.toXml());

            //Validasyon sonucundan sonraki bölüm sadece bilgilendirmek içindir
            //Counter Signature var ise validation edilir
            UnsignedSignatureProperties usp = signature.QualifyingProperties.UnsignedSignatureProperties;
            // usp is null when the signature has no unsigned properties, and then only the main
            // result is printed.
            if (usp != null)
            {
                IList<XMLSignature> counterSigs = usp.AllCounterSignatures;
                // vr is reused, so each counter signature's result is printed right after its own
                // verify, in the order AllCounterSignatures returns them.
                foreach (XMLSignature counterSig in counterSigs)
                {
                    vr = counterSig.verify();
                    Console.WriteLine(vr.toXml());
                }
            }
		}

        [Test]
		public void validateGeneral() {
			// The verbatim string keeps the backslashes literal, so the path is read exactly as
			// written.
			validate(@"C:\eFaturaPortal\Gonder\2014-01-04\FYS2014000000001.xml");
		}
	}
}
