/*
 * Decides whether one certificate is valid under a validation policy. validateCertificate picks a
 * policy file under ROOT_DIR: the malimuhur policy when isMaliMuhurCertificate returns true,
 * otherwise the test policy. It reads that policy, builds a validation system from it, sets the
 * current time as the base validation time and validates the certificate. It returns true only for
 * CertificateStatus.VALID. Any exception in these steps is wrapped in a new Exception.
 */
using System;
using tr.gov.tubitak.uekae.esya.api.asn.x509;
using tr.gov.tubitak.uekae.esya.api.certificate.validation;
using tr.gov.tubitak.uekae.esya.api.certificate.validation.check.certificate;
using tr.gov.tubitak.uekae.esya.api.certificate.validation.policy;
using tr.gov.tubitak.uekae.esya.api.common.util;
using xmlsig.samples.utils;

namespace xmlsig.samples.validation
{
	public class CertValidation : SampleBase
	{
		public static bool validateCertificate(ECertificate certificate)
		{
            //Validation system olusturulur
			try
			{
                //Dogrulama ilkeleri olusturulur
                ValidationPolicy policy;
                // Both branches run identical steps and differ only in which policy file they
                // read.
                if (certificate.isMaliMuhurCertificate())
                {
                    //Dogrulama ilkeleri olusturulur
                    String policyPath = ROOT_DIR + "/docs/config/test/certval-policy-malimuhur.xml";
                    policy = PolicyReader.readValidationPolicy(policyPath);

                    //Dogrulama ilkeleri verilerek validation system olusturulur
                     ValidationSystem vs = CertificateValidation.createValidationSystem(policy);

                    // The certificate is judged at the local time of the call, so the same
                    // certificate can give a different result on a later run.
                    vs.setBaseValidationTime(DateTime.Now);

                    //validation certificate cagirilir
                    CertificateStatusInfo info = CertificateValidation.validateCertificate(vs, certificate);

                    // Sertifikanin durumu valid degil ise false donulur
                    if (info.getCertificateStatus() != CertificateStatus.VALID)
                        return false;
                    else
                        if (info.getCertificateStatus() == CertificateStatus.VALID)
                            return true;
                        else return false;
                }
                else
                {
                    //Dogrulama ilkeleri olusturulur
                    String policyPath = ROOT_DIR + "/docs/config/test/certval-policy-test.xml";
                    policy = PolicyReader.readValidationPolicy(policyPath);

                    //Dogrulama ilkeleri verilerek validation system olusturulur
                    ValidationSystem vs = CertificateValidation.createValidationSystem(policy);

                    vs.setBaseValidationTime(DateTime.Now);

                    //validation certificate cagirilir
                    CertificateStatusInfo info = CertificateValidation.validateCertificate(vs, certificate);

                    // Sertifikanin durumu valid degil ise false donulur
                    if (info.getCertificateStatus() != CertificateStatus.VALID)
                        return false;
                    else
                        if (info.getCertificateStatus() == CertificateStatus.VALID)
                            return true;
                        else return false;
                }
			}
			catch (Exception ex)
			{
				// The original exception is kept as the inner exception, so the policy-reading or
				// validation failure can still be traced.
				throw new Exception("An error occured while validating certificate", ex);
			}
		}
	}
}
