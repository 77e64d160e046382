/*
 * Builds licence XML in the test, signs it with an RSA key the test owns and passes it with the
 * public key to Licensing.Validate, checking one acceptance and each kind of refusal: empty input,
 * expiry, altered content or wrong key, and another computer's Machine Id. After a successful
 * Validate, Authenticate matches a customer name and password, and the parsed features are read
 * back through properties.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using QuizBowlMatch.Utilities;
using Xunit;

namespace QuizBowlMatch.Tests
{
    public class LicensingTests
    {
        /// <summary>
        /// xUnit builds a new test-class instance for each test, so every test signs and verifies
        /// with its own fresh key pair.
        /// </summary>
        private readonly RSA mKey = RSA.Create();

        private string PublicKey
        {
            get { return mKey.ToXmlString(false); }
        }

        /// <summary>
        /// Lays out and signs a licence the way stubs/Portable.Licensing describes.
        /// </summary>
        private string MakeLicence(string machineId, string type = "Standard", int daysLeft = 365)
        {
            XElement features = new XElement("ProductFeatures");
            foreach (string[] feature in new[]
            {
                new[] { "Customer Name", "Hall School" }, new[] { "Password", "s3cret" },
                new[] { "Machine Id", machineId }, new[] { "NumUsers", "3" },
                new[] { "ProductType", "PRO" }, new[] { "ExpiresOn", "6/30/2031" }
            })
            {
                features.Add(new XElement("Feature", new XAttribute("name", feature[0]), feature[1]));
            }

            // Expiration is written in round-trip form relative to the current UTC time, so a
            // daysLeft of -1 puts it one day in the past.
            XElement licence = new XElement("License", new XElement("Type", type),
                new XElement("Expiration", DateTime.UtcNow.AddDays(daysLeft).ToString("o")), features);
            // The signature covers the UTF-8 bytes of the element written without whitespace and
            // before Signature is added, while the returned text is indented and includes
            // Signature, so verification needs that same unformatted content rebuilt.
            byte[] content = Encoding.UTF8.GetBytes(licence.ToString(SaveOptions.DisableFormatting));
            licence.Add(new XElement("Signature",
                Convert.ToBase64String(mKey.SignData(content, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))));

            return licence.ToString();
        }

        private static string ThisMachine
        {
            get { return new Licensing().GetHashedMacAddress(); }
        }

        [Fact]
        public void LicenceForThisMachineValidatesAndAuthenticates()
        {
            Licensing licensing = new Licensing();

            Assert.True(licensing.Validate(MakeLicence(ThisMachine), PublicKey), licensing.ErrString);
            Assert.True(licensing.Authenticate("Hall School", "s3cret"));

            Assert.True(licensing.ValidLicense);
            Assert.Equal(ThisMachine, licensing.MachineId);
            Assert.Equal(3, licensing.NumUsers);
            Assert.Equal("PRO", licensing.ProductType);
            // The ExpiresOn feature text 6/30/2031 is expected to come back as 30 June 2031.
            Assert.Equal(new DateTime(2031, 6, 30), licensing.ExpiresOn);
            Assert.Equal("Hall School", licensing.GetLicenseUser(0));
        }

        [Fact]
        public void EmptyKeyOrLicenceIsRefused()
        {
            Licensing licensing = new Licensing();

            Assert.False(licensing.Validate("", PublicKey));
            Assert.Contains("key or license missing", licensing.ErrString);
            Assert.False(licensing.Validate(MakeLicence(ThisMachine), ""));
            Assert.Contains("key or license missing", licensing.ErrString);
        }

        [Theory]
        [InlineData("Standard", false)]
        [InlineData("Trial", true)]
        public void ExpiryIsCheckedOnlyForStandardLicences(string type, bool valid)
        {
            Licensing licensing = new Licensing();

            // Both rows use a licence one day past expiry: only the Standard one is refused, and a
            // refused licence is not counted.
            Assert.Equal(valid, licensing.Validate(MakeLicence(ThisMachine, type, -1), PublicKey));
            Assert.Equal(valid ? 1 : 0, licensing.GetNumLicenses());
            if (!valid) Assert.Contains("LicenseExpiredValidationFailure", licensing.ErrString);
        }

        [Fact]
        public void LicenceChangedAfterSigningIsRefused()
        {
            Licensing licensing = new Licensing();
            // Turns the NumUsers value 3 into 300 after signing, so the signed bytes no longer
            // match the signature.
            string licence = MakeLicence(ThisMachine).Replace(">3<", ">300<");

            Assert.False(licensing.Validate(licence, PublicKey));
            Assert.Contains("InvalidSignatureValidationFailure", licensing.ErrString);

            Assert.False(licensing.Validate(MakeLicence(ThisMachine), RSA.Create().ToXmlString(false)));
            Assert.Contains("InvalidSignatureValidationFailure", licensing.ErrString);
        }

        [Fact]
        public void LicenceForAnotherMachineIsRefused()
        {
            Licensing licensing = new Licensing();

            // The signature is valid here, so the refusal comes from the Machine Id check alone.
            Assert.False(licensing.Validate(MakeLicence("999-999-9999"), PublicKey));
            Assert.Contains("license is not valid for this computer", licensing.ErrString);
            Assert.Equal(0, licensing.GetNumLicenses());
        }

        [Fact]
        public void UnknownUserIsRefused()
        {
            Licensing licensing = new Licensing();
            // The result is not asserted; Validate is called only to load the customer name and
            // password.
            licensing.Validate(MakeLicence(ThisMachine), PublicKey);

            Assert.False(licensing.Authenticate("Hall School", "wrong"));
            Assert.False(licensing.Authenticate("Nobody", "s3cret"));
        }
    }
}
