// A stand-in for the Portable.Licensing package, which no registry here serves. It holds only what
// the program calls. A licence is plain XML:
//
//   <License>
//     <Type>Standard</Type>                          (Standard or Trial)
//     <Expiration>2030-12-31T00:00:00Z</Expiration>  (UTC, round-trip format)
//     <ProductFeatures>
//       <Feature name="Machine Id">123-456-7890</Feature>
//     </ProductFeatures>
//     <Signature>...</Signature>
//   </License>
//
// The signature is RSA with SHA-256 and PKCS#1 padding over the UTF-8 bytes of the License element
// without its Signature element, written by XElement.ToString(SaveOptions.DisableFormatting). The
// public key is the text of RSA.ToXmlString(false). No key and no licence ship with the project.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Portable.Licensing.Validation;

namespace Portable.Licensing
{
    public enum LicenseType
    {
        Trial,
        Standard
    }

    public class LicenseAttributes
    {
        private readonly Dictionary<string, string> mValues = new Dictionary<string, string>();

        internal LicenseAttributes(XElement features)
        {
            if (features == null) return;

            foreach (XElement feature in features.Elements("Feature"))
            {
                mValues[(string)feature.Attribute("name")] = feature.Value;
            }
        }

        /// <summary>
        /// Returns null for a feature that the licence does not name.
        /// </summary>
        public string Get(string name)
        {
            string value;
            return mValues.TryGetValue(name, out value) ? value : null;
        }
    }

    public class License
    {
        private readonly XElement mXml;

        private License(XElement xml)
        {
            mXml = xml;
            Type = (LicenseType)Enum.Parse(typeof(LicenseType), (string)xml.Element("Type"));
            Expiration = DateTime.Parse((string)xml.Element("Expiration"), CultureInfo.InvariantCulture,
                                        DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            ProductFeatures = new LicenseAttributes(xml.Element("ProductFeatures"));
        }

        public LicenseType Type { get; private set; }

        public DateTime Expiration { get; private set; }

        public LicenseAttributes ProductFeatures { get; private set; }

        public static License Load(string xmlText)
        {
            return new License(XElement.Parse(xmlText));
        }

        public ValidationChain Validate()
        {
            return new ValidationChain(this);
        }

        /// <summary>
        /// The bytes that the signature covers: the licence without its Signature element.
        /// </summary>
        internal byte[] GetSignedContent()
        {
            XElement content = new XElement(mXml);
            content.Elements("Signature").Remove();
            return System.Text.Encoding.UTF8.GetBytes(content.ToString(SaveOptions.DisableFormatting));
        }

        internal string GetSignature()
        {
            return (string)mXml.Element("Signature");
        }
    }
}
