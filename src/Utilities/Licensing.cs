/*
 * Validates signed license text with Portable.Licensing, checks that its machine id matches a hash
 * of one of this computer's network adapter addresses, and records each accepted license as a
 * Licensee in a list. Authenticate then finds an entry by name and password and stores its index
 * in mUserId. The property wrappers use that index for every read and write, so they need Validate
 * to have added an entry and mUserId to point inside the list. A separate static helper asks an
 * NTP server for the current time and falls back to the local clock on any error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using Portable.Licensing;
using Portable.Licensing.Validation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows;

namespace QuizBowlMatch.Utilities
{
    class Licensing
    {
        /// <summary>
        /// Collects messages from the latest Validate call; Validate empties it on entry and
        /// ErrString exposes the text.
        /// </summary>
        private StringBuilder mErrStringBuilder;

        List<Licensee> mLicensees;

        /// <summary>
        /// Index into mLicensees for the current user; it is -1 after construction and is set by
        /// Authenticate.
        /// </summary>
        public int mUserId;

        private static byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[str.Length];
            bytes = System.Text.Encoding.ASCII.GetBytes(str);
            return bytes;
        }

        /// <summary>
        /// Each of these properties forwards to the licensee at mUserId, so they throw
        /// ArgumentOutOfRangeException while mUserId is -1 or past the end of the list.
        /// </summary>
        public int NumUsers
        {
            get => mLicensees[mUserId].NumUsers;
            set => mLicensees[mUserId].NumUsers = value;
        }

        public bool ValidLicense
        {
            get => mLicensees[mUserId].ValidLicense;
            set => mLicensees[mUserId].ValidLicense = value;
        }

        public string CustomerName
        {
            get => mLicensees[mUserId].CustomerName;
            set => mLicensees[mUserId].CustomerName = value;
        }

        public string Password
        {
            get => mLicensees[mUserId].Password;
            set => mLicensees[mUserId].Password = value;
        }

        public string MachineId
        {
            get => mLicensees[mUserId].MachineId;
            set => mLicensees[mUserId].MachineId = value;
        }

        public string ProductType
        {
            get => mLicensees[mUserId].ProductType;
            set => mLicensees[mUserId].ProductType = value;
        }

        public string Email
        {
            get => mLicensees[mUserId].Email;
            set => mLicensees[mUserId].Email = value;
        }

        public DateTime ExpiresOn
        {
            get => mLicensees[mUserId].ExpiresOn;
            set => mLicensees[mUserId].ExpiresOn = value;
        }
        

        /// <summary>
        /// Get network time from time.windows.com
        /// </summary>
        /// <returns></returns>
        public static DateTime GetNetworkTime()
        {
            try {
                // NTP message size - 16 bytes of the digest (RFC 2030)
                var ntpData = new byte[48];

                //Setting the Leap Indicator, Version Number and Mode values
                ntpData[0] = 0x1B; //LI = 0 (no warning), VN = 3 (IPv4 only), Mode = 3 (Client Mode)

                // Resolves the name on every call and uses the first address returned; the socket
                // below is created for IPv4, so that first address has to be IPv4.
                var addresses = Dns.GetHostEntry("time.windows.com").AddressList;

                //The UDP port number assigned to NTP is 123
                var ipEndPoint = new IPEndPoint(addresses[0], 123);

                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                socket.Connect(ipEndPoint);

                //Stops code hang if NTP is blocked
                socket.ReceiveTimeout = 3000;

                // Sends the 48-byte request and reads the reply into the same buffer, so the
                // timestamp fields read below come from the server's answer.
                socket.Send(ntpData);
                socket.Receive(ntpData);
                socket.Close();

                //Offset to get to the "Transmit Timestamp" field (time at which the reply 
                //departed the server for the client, in 64-bit timestamp format."
                const byte serverReplyTime = 40;

                //Get the seconds part
                ulong intPart = BitConverter.ToUInt32(ntpData, serverReplyTime);

                //Get the seconds fraction
                ulong fractPart = BitConverter.ToUInt32(ntpData, serverReplyTime + 4);

                //Convert From big-endian to little-endian
                intPart = SwapEndianness(intPart);
                fractPart = SwapEndianness(fractPart);

                // Turns the 32.32 fixed-point NTP timestamp into milliseconds: the fraction is
                // multiplied by 1000 and divided by 2^32, so a fraction of 0x80000000 adds 500 ms.
                var milliseconds = (intPart * 1000) + ((fractPart * 1000) / 0x100000000L);

                //**UTC** time
                var networkDateTime = (new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).AddMilliseconds((long)milliseconds);

                // Converted to local time so that it matches the DateTime.Now fallback below,
                // which is returned on any exception, including timeouts and name lookup failures.
                return networkDateTime.ToLocalTime();
            }
            catch (Exception)
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Reverses the byte order of the low 32 bits, so 0x12345678 becomes 0x78563412; any bits
        /// above the low 32 are dropped.
        /// </summary>
        static uint SwapEndianness(ulong x)
        {
            return (uint)(((x & 0x000000ff) << 24) +
                           ((x & 0x0000ff00) << 8) +
                           ((x & 0x00ff0000) >> 8) +
                           ((x & 0xff000000) >> 24));
        }

        public string ErrString => mErrStringBuilder.ToString();

        /// <summary>
        /// Constructor
        /// </summary>

        public Licensing()
        {
            mErrStringBuilder = new StringBuilder();
            mLicensees = new List<Licensee>();
            mUserId = -1;
        }

        // the license key was signed using the private key
        public bool Validate(string strLicense, string publicKey)
        {
            // Empties the previous messages so that ErrString reports only this call's failures.
            mErrStringBuilder.Remove(0, mErrStringBuilder.Length);

            // Only empty strings are rejected here, with a message in ErrString.
            if (strLicense == "" || publicKey == "")
            {
                mErrStringBuilder.AppendLine("key or license missing");
                return false;
            }

            // good..
            var license = Portable.Licensing.License.Load(strLicense);

            // The expiration check runs only when the license type is Standard, while the
            // signature check against publicKey runs for every license; an empty failure sequence
            // means the checks passed.
            System.Collections.Generic.IEnumerable <Portable.Licensing.Validation.IValidationFailure> validationFailures = license.Validate().
                                    ExpirationDate().
                                        When(lic => lic.Type == Portable.Licensing.LicenseType.Standard).
                                            And().
                                            Signature(publicKey).
                                                AssertValidLicense();
            
            Licensee licensee;

            if (validationFailures.Any())
            {
                // Each failure is written on its own line as its type name, message and resolution
                // hint.
                foreach (IValidationFailure v_error in validationFailures)
                {
                    mErrStringBuilder.AppendLine(v_error.GetType().Name + ": " + v_error.Message + " - " + v_error.HowToResolve);
                }
                return false;
            }

            // compare with our Id
            var compMacAddress = GetMacAddress().GetHashCode().ToString();

            // The license's "Machine Id" feature must be in the dashed form made by
            // GetHashedMacAddress; ValidateMachineKey compares it against every adapter, not only
            // the fastest one.
            string customerCompMacAddress = license.ProductFeatures.Get("Machine Id");

            string localCopy = ParseHashedMacAddress(customerCompMacAddress);

            if (!ValidateMachineKey(customerCompMacAddress))
            {
                mErrStringBuilder.AppendLine("license is not valid for this computer");
                return false;
            }

            licensee = new Licensee();

            licensee.CustomerName = license.ProductFeatures.Get("Customer Name");
            licensee.Password = license.ProductFeatures.Get("Password");
            licensee.MachineId = license.ProductFeatures.Get("Machine Id");
            licensee.NumUsers = 0;
            // NumUsers stays 0 when the feature text is not an integer, because TryParse writes 0
            // on failure.
            int.TryParse(license.ProductFeatures.Get("NumUsers").ToString(), out licensee.NumUsers);

            licensee.ProductType = license.ProductFeatures.Get("ProductType");
           
            try
            {
                // Expects a month/day/year text; a missing value or any other format is caught and
                // gives an expiry in year 9999.
                licensee.ExpiresOn = DateTime.ParseExact(license.ProductFeatures.Get("ExpiresOn"), "M/d/yyyy", null);
            }
            catch (Exception e)
            {
                licensee.ExpiresOn = new DateTime(9999, 1, 1);
            }

            licensee.ValidLicense = true;

            // Only licenses that pass every check are added, and calling Validate again with the
            // same text adds another entry.
            mLicensees.Add(licensee);

            return true;
        }

        //
        // Authenticate with the given account id and password
        //
        public bool Authenticate(string username, string password)
        {
            // Counts up with the loop so that mUserId ends at the index of the matching entry;
            // names and passwords must match exactly, case included.
            mUserId = 0;

            foreach (Licensee licensee in mLicensees)
            {
                if (licensee.CustomerName == username && licensee.Password == password)
                {
                    return true;
                }
                mUserId++;
            }
            // On no match, mUserId goes back to 0 instead of staying past the end, so with at
            // least one licensee the properties read the first entry.
            mUserId = 0;
            return false;
        }

        //
        // MachineId goes into license certificate, used by remote customers to bind the license
        // to the computer.
        //
        private string GetMacAddress()
        {
            // Keeps the adapter with the highest reported speed among those whose address text has
            // at least 12 characters; ties keep the first one seen, and if no adapter qualifies
            // the result is an empty string.
            string macAddresses = string.Empty;
            long highSpeed = -1;

            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                var id = nic.GetPhysicalAddress().ToString();

                if (nic.Speed > highSpeed && !string.IsNullOrEmpty(id) && id.Length >= 12)
                {
                    highSpeed = nic.Speed;
                    macAddresses = id;                   
                }
            }

            return macAddresses;
        }

        private int GetNumMacAddresses()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Count();
        }

        /// <summary>
        /// Looks at the single adapter at position id and returns its address only if the text has
        /// at least 12 characters, otherwise an empty string.
        /// </summary>
        private string GetMacAddress(int id)
        {
            string macAddresses = string.Empty;
            long highSpeed = -1;
            var nic = NetworkInterface.GetAllNetworkInterfaces()[id];

            var mac = nic.GetPhysicalAddress().ToString();

            if (nic.Speed > highSpeed && !string.IsNullOrEmpty(mac) && mac.Length >= 12)
            {
                highSpeed = nic.Speed;
                macAddresses = mac;
            }

            return macAddresses;
        }

        public string GetHashedMacAddress()
        {
            // Dashes go after the third and sixth characters of the hash text, so 123456789
            // becomes "123-456-789"; Insert throws when the text has fewer than six characters.
            return GetMacAddress().GetHashCode().ToString().Insert(3, "-").Insert(7, "-");
        }

        //
        // remove the dashes that were inserted into the hashed key
        //
        private string ParseHashedMacAddress(string hashAddress)
        {
            // The later dash is removed first so the earlier index still points at its dash:
            // "123-456-789" loses index 7, then index 3, giving "123456789".
            hashAddress = hashAddress.Remove(7, 1);
            hashAddress = hashAddress.Remove(3, 1);
            return hashAddress;
        }

        //
        // How many users have been registered and have ever used this
        // program?
        //
        public int GetNumLicenses()
        {
            return mLicensees.Count;
        }

        //
        // Return the user who registed for a license
        //
        public string GetLicenseUser(int id)
        {
            return mLicensees[id].CustomerName;
        }

        /// <summary>
        /// Builds the dashed hash for each adapter in turn and returns true on the first exact
        /// match, so any adapter on this computer can satisfy the key.
        /// </summary>
        public bool ValidateMachineKey(string keyOnFile)
        {
            int maxMacAddresses = GetNumMacAddresses();


            for(int i=0; i<maxMacAddresses; i++)
            {
                var compMacAddress = GetMacAddress(i).GetHashCode().ToString().Insert(3, "-").Insert(7, "-");

                if (compMacAddress == keyOnFile)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
