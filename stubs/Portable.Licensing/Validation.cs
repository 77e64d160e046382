// Part of the stand-in for the Portable.Licensing package: the checks that License.Validate chains.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Portable.Licensing.Validation
{
    public interface IValidationFailure
    {
        string Message { get; }

        string HowToResolve { get; }
    }

    public class LicenseExpiredValidationFailure : IValidationFailure
    {
        public string Message { get { return "The licence has expired."; } }

        public string HowToResolve { get { return "Renew the licence."; } }
    }

    public class InvalidSignatureValidationFailure : IValidationFailure
    {
        public string Message { get { return "The licence signature is not valid."; } }

        public string HowToResolve { get { return "Use the licence exactly as it was issued."; } }
    }

    /// <summary>
    /// Collects the checks in the order they are chained. When limits the check added just before
    /// it, and AssertValidLicense runs every check whose condition holds.
    /// </summary>
    public class ValidationChain
    {
        private readonly License mLicense;

        private readonly List<Func<License, IValidationFailure>> mChecks = new List<Func<License, IValidationFailure>>();

        private readonly List<Func<License, bool>> mConditions = new List<Func<License, bool>>();

        internal ValidationChain(License license)
        {
            mLicense = license;
        }

        public ValidationChain ExpirationDate()
        {
            return Add(lic => lic.Expiration < DateTime.UtcNow ? new LicenseExpiredValidationFailure() : null);
        }

        public ValidationChain Signature(string publicKey)
        {
            return Add(lic => IsSignedBy(lic, publicKey) ? null : new InvalidSignatureValidationFailure());
        }

        public ValidationChain When(Func<License, bool> condition)
        {
            mConditions[mConditions.Count - 1] = condition;
            return this;
        }

        public ValidationChain And()
        {
            return this;
        }

        public IEnumerable<IValidationFailure> AssertValidLicense()
        {
            List<IValidationFailure> failures = new List<IValidationFailure>();

            for (int i = 0; i < mChecks.Count; i++)
            {
                if (!mConditions[i](mLicense)) continue;

                IValidationFailure failure = mChecks[i](mLicense);
                if (failure != null) failures.Add(failure);
            }

            return failures;
        }

        private ValidationChain Add(Func<License, IValidationFailure> check)
        {
            mChecks.Add(check);
            mConditions.Add(lic => true);
            return this;
        }

        private static bool IsSignedBy(License license, string publicKey)
        {
            try
            {
                // This stub verifies an RSA signature (SHA-256, PKCS#1) against an XML-encoded RSA
                // public key, unlike the real Portable.Licensing, which verifies an ECDSA
                // signature against a public key string made by its own key generator.
                using (RSA rsa = RSA.Create())
                {
                    rsa.FromXmlString(publicKey);
                    return rsa.VerifyData(license.GetSignedContent(), Convert.FromBase64String(license.GetSignature()),
                                          HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                }
            }
            catch (Exception)
            {
                // A missing or malformed signature or key counts as a bad signature.
                return false;
            }
        }
    }
}
