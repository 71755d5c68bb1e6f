/*
 * Builds and checks license keys and derives a machine ID. GetExternalKey packs an
 * ApplicationDefinition into a 128-bit ApplicationKey, with the fields and a CRC32 checksum, and
 * masks both halves with an application ID by XOR. It then writes the bits as 26 characters from a
 * 32-character alphabet, in the order given by locs, grouped with dashes. TransformExternalKey and
 * TransformKey run this in reverse: they read the characters back into bits, undo the XOR, verify
 * the checksum with isValid and unpack the fields. Encoding and decoding only agree when they
 * share chars, locs and the same ID. GetID builds a 64-bit hardware ID from the first network
 * adapter's MAC address, or otherwise from the first disk drive's model and PNP ID.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;

namespace PV2004
{
    public sealed class WApplication
    {
        #region constants
        private const int APPLICATIONID = 100;
        private const int BIT_EXPIRE = 8;

        /// <summary>
        /// XORed into every hardware ID returned by getDiskID and getNetID.
        /// </summary>
        private const UInt64 CRYPTOR = 0x000000177A480000;
        private const UInt64 HELPER  = 1081155315511059273;
        private const UInt16 START_YEAR = 2005;
        private const UInt16 START_DATE = 33;

        /// <summary>
        /// Key alphabet of 32 characters, so each key character carries exactly 5 bits; a
        /// character's index in this string is its value.
        /// </summary>
        const string chars = "1U5X7BLCMD2FH3JI4GPYOTQ6RWSAV8K9";
        /// <summary>
        /// Maps each of the 26 key character positions to a 5-bit group: 0-11 are lower bits 0-59,
        /// 12 spans lower bits 60-63 plus upper bit 0, and 13-25 are upper groups starting at bit
        /// (n%13)*5+1; each value appears once.
        /// </summary>
        static int[] locs = { 4, 23, 0, 11, 1, 19, 7, 14, 2, 10, 18, 21, 3, 17, 15, 5, 24, 6, 8, 12, 25, 13, 20, 9, 16, 22 };
        #endregion

        #region members
        /// <summary>
        /// Mask XORed with both key halves in TransformKey; it must equal the ID the key was
        /// generated with.
        /// </summary>
        private UInt64 ApplicationID = 0;
        private string sKey = string.Empty;
        /// <summary>
        /// Filled by TransformKey only when sKey passes the checksum.
        /// </summary>
        private ApplicationDefinition AD;
        #endregion

        #region constructors
        public WApplication() { }
        #endregion

        #region functions
        #region HARDWARE_ID
        /// <summary>
        /// Builds an ID from the first disk drive's Model and PNPDeviceID, padding with the SN
        /// bytes when fewer than eight hex digits are found.
        /// </summary>
        static UInt64 getDiskID()
        {
            string HDSerial = null;
            Byte[] SN = new Byte[8] { 0x03, 0x05, 0x01, 0x07, 0x0d, 0x0f, 0x09, 0x06 };
            UInt64 result = 0;
            int i = 0;

            try
            {
                ManagementObjectSearcher moSearcher = new ManagementObjectSearcher("SELECT Model, PNPDeviceID FROM Win32_DiskDrive");
                ManagementObjectCollection moCollection = moSearcher.Get();
                foreach (ManagementObject moItem in moCollection)
                {
                    HDSerial += (String)moItem["Model"];
                    HDSerial += (String)moItem["PNPDeviceID"];
                    break;
                }

                // Accepts only '0'-'9' and uppercase 'A'-'F' (ASCII 48-57 and 65-70); each digit
                // is ORed into the low byte and then shifted up 8 bits, stopping after eight. With
                // no drive, HDSerial is null, this call throws and i stays 0.
                char[] c = HDSerial.ToCharArray();
                byte hi = 0;
                foreach (char hx in c)
                {
                    hi = System.Convert.ToByte(hx);
                    if ((47 < hi && hi < 58) || (64 < hi && hi < 71))
                    {
                        result |= Byte.Parse(hx.ToString(), System.Globalization.NumberStyles.HexNumber); result <<= 8; i++;
                    }
                    if (i == 8) break;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Chyba c.: {0}\n{1}", ex.Source, ex.Message);
            }
            finally
            {
                // Runs even after an exception: SN bytes from index i onward are ORed into the low
                // byte without shifting, so with i = 0 all eight merge into one byte.
                if (i < 8)
                {
                    for (int j = i; j < SN.Length; j++) { result |= SN[j]; i++; }
                }
            }
            // The fallback-only case above yields a value under 256, well below this bound, so it
            // ends up as HELPER.
            if (result < 16777200) result = HELPER;
            return result ^ CRYPTOR;
        }

        /// <summary>
        /// Builds an ID from the first adapter that reports a MAC address, with its colons removed.
        /// </summary>
        static UInt64 getNetID()
        {
            string macAddresses = null;
            UInt64 result = 0;

            try
            {
                ManagementObjectSearcher moSearcher = new ManagementObjectSearcher("SELECT MACAddress FROM Win32_NetworkAdapter");
                ManagementObjectCollection moCollection = moSearcher.Get();

                foreach (ManagementObject mo in moCollection)
                {
                    macAddresses = mo["MACAddress"] as string;
                    if (macAddresses != null)
                    {
                        while (macAddresses.IndexOf(":") != -1)
                        {
                            macAddresses = macAddresses.Remove(macAddresses.IndexOf(":"), 1);
                        }
                        break;
                    }
                }
                if (macAddresses != null)
                {
                    // Each hex digit enters the low byte before an 8-bit shift, so from a 12-digit
                    // MAC only the last seven digits remain; a non-hex character throws and the
                    // catch keeps what was built so far.
                    char[] c = macAddresses.ToCharArray();
                    byte hi = 0;
                    foreach (char hx in c)
                    {
                        result |= Byte.Parse(hx.ToString(), System.Globalization.NumberStyles.HexNumber); result <<= 8; hi++;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Chyba c.: {0}\n{1}", ex.Source, ex.Message);
            }

            return result ^ CRYPTOR;
        }

        /// <summary>
        /// Prefers the network ID and falls back to the disk ID only when getNetID returns exactly
        /// 0.
        /// </summary>
        static public UInt64 GetID()
        {
            UInt64 netID = 0;
            if ((netID = getNetID()) == 0)
                return getDiskID();
            else return netID;
        }
        #endregion

        /// <summary>
        /// Clears the low 32 bits of upper, rehashes the decimal text of both halves as
        /// TransformDefinitionToKey does, restores the first four hash bytes there and compares
        /// with the input.
        /// </summary>
        static bool isValid(ApplicationKey AK)
        {
            ApplicationKey a;
            a.lower = AK.lower;
            a.upper = AK.upper >> 32;
            a.upper <<= 32;

            PV2004.CRC32 CRC = new PV2004.CRC32();
            CRC.Initialize();
            // The two halves are joined as decimal strings with no separator; this must match the
            // hashing in TransformDefinitionToKey.
            Byte[] hashbytes = System.Text.Encoding.ASCII.GetBytes((a.lower).ToString() + (a.upper).ToString());
            Byte[] result = CRC.ComputeHash(hashbytes);
            a.upper |= System.BitConverter.ToUInt32(result, 0);

            if (a.lower == AK.lower && a.upper == AK.upper) return true; else return false;
        }
        /// <summary>
        /// Packs lower as application (bits 56-63), options, version, database (32-39), users
        /// (16-31) and expire (0-15), and upper as module (48-63) and custom (32-47); upper's low
        /// 32 bits receive the checksum.
        /// </summary>
        static ApplicationKey TransformDefinitionToKey(ApplicationDefinition AD)
        {
            ApplicationKey AK;

            AK.lower = 0;
            AK.upper = 0;

            AK.lower |= AD.application;
            AK.lower <<= 8;
            AK.lower |= AD.options;
            AK.lower <<= 8;
            AK.lower |= AD.version;
            AK.lower <<= 8;
            AK.lower |= AD.database;
            AK.lower <<= 16;
            AK.lower |= AD.users;
            AK.lower <<= 16;
            AK.lower |= AD.expire;


            AK.upper |= AD.module;
            AK.upper <<= 16;
            AK.upper |= AD.custom;
            AK.upper <<= 32;

            // The CRC is computed while upper's low 32 bits are still zero, the same state isValid
            // recreates before rehashing.
            PV2004.CRC32 CRC = new PV2004.CRC32();
            CRC.Initialize();
            Byte[] hashbytes = System.Text.Encoding.ASCII.GetBytes((AK.lower).ToString() + (AK.upper).ToString());
            Byte[] result = CRC.ComputeHash(hashbytes);
            AK.upper |= System.BitConverter.ToUInt32(result, 0);

            System.Console.WriteLine("TransformDefinitionToKey\tlower: = {0}", AK.lower);
            System.Console.WriteLine("TransformDefinitionToKey\tupper: = {0}", AK.upper);

            return AK;
        }

        /// <summary>
        /// Reverses TransformDefinitionToKey by taking fields from the low end, skipping the 32
        /// checksum bits of upper.
        /// </summary>
        static ApplicationDefinition TransformKeyToDefinition(ApplicationKey AK)
        {
            ApplicationDefinition AD;

            UInt64 lower = AK.lower;
            UInt64 upper = AK.upper;

            AD.expire = (ushort)(lower); lower >>= 16;
            AD.users = (ushort)(lower); lower >>= 16;
            AD.database = (byte)(lower); lower >>= 8;
            AD.version = (byte)(lower); lower >>= 8;
            AD.options = (byte)(lower); lower >>= 8;
            AD.application = (byte)(lower);


            upper >>= 32;
            AD.custom = (ushort)(upper); upper >>= 16;
            AD.module = (ushort)(upper);

            return AD;
        }

        /// <summary>
        /// Same decoding as TransformExternalKey, but reading sKey and ApplicationID and storing
        /// the result in AD; returns false on any non-alphabet character other than '-' or on a
        /// checksum mismatch.
        /// </summary>
        bool TransformKey()
        {
            char[] c = sKey.ToCharArray();
            int i = 0;
            int j = 0;
            int k;
            char[] st = new char[20];
            UInt64 lower = 0;
            UInt64 upper = 0;
            UInt64 bitsLower;
            string s = string.Empty;

            ApplicationKey AK;
            AK.lower = 0;
            AK.upper = 0;

            for (i = 0; i < sKey.Length; i++)
            {
                s = sKey.Substring(i, 1);
                k = chars.IndexOf(s);
                // Dashes are skipped without advancing j, so they may appear anywhere in the text.
                if (k == -1)
                {
                    if (s != "-")
                        return false;
                }
                else
                {
                    // j counts only alphabet characters, so the key should hold at most 26 of
                    // them, one per locs entry; fewer leave the missing groups zero.
                    if (locs[j] < 12)
                    {
                        bitsLower  = (UInt64)k;
                        bitsLower <<= locs[j] * 5;

                        lower |= bitsLower;
                    }
                    else if (locs[j] == 12)
                    {
                        UInt64 ed = (UInt64)k & 0x0f;
                        ed <<= 60;

                        bitsLower = ed;
                        lower |= bitsLower;
                        UInt64 bitsUpper = ((UInt64)k & 16) >> 4;
                        upper |= bitsUpper;
                    }
                    else
                    {
                        // Example: locs 13 puts the value at upper bits 1-5; locs 25 starts at bit
                        // 61, so only its low 3 bits fit.
                        UInt64 bitsUpper = (UInt64)k;
                        bitsUpper <<= ((locs[j] % 13) * 5 + 1);
                        upper |= bitsUpper;

                    }
                    j++;
                }
            }
            // XOR with the ID used by GetExternalKey undoes the masking, since XOR is its own
            // inverse.
            AK.lower = lower ^ ApplicationID;
            AK.upper = upper ^ ApplicationID;
            if (!isValid(AK)) return false; 
            AD = TransformKeyToDefinition(AK);

            return true;
        }

        #endregion

        /// <summary>
        /// Builds the checksummed key, masks both halves with ApplicationID, then emits one
        /// alphabet character per 5-bit group in locs order.
        /// </summary>
        public static string GetExternalKey(UInt64 ApplicationID, ApplicationDefinition AD)
        {
            ApplicationKey AK = TransformDefinitionToKey(AD);

            UInt64 upper = AK.upper ^ ApplicationID;
            UInt64 lower = AK.lower ^ ApplicationID;

            string[] s = new string[26];
            UInt64 bits = 0;
            int k = 0;
            StringBuilder result = new StringBuilder(30);

            for (k = 0; k < 26; k++)
            {
                bits = 0x1f;
                if (locs[k] < 12)
                {
                    bits <<= (locs[k]) * 5;
                    bits = lower & bits;
                    bits >>= (locs[k]) * 5;
                    s[k] = (chars.Substring((int)bits, 1));
                }
                else if (locs[k] == 12)
                {
                    bits <<= (locs[k]) * 5;
                    bits = lower & bits;
                    bits >>= (locs[k]) * 5;
                    // Adds upper bit 0 as the character's fifth bit, mirroring the split the
                    // decoders read back.
                    bits |= (upper & 0x1) << 4;
                    s[k] = (chars.Substring((int)bits, 1));
                }
                else
                {
                    // For locs 25, 0x1f shifted by 61 keeps only bits 61-63, so the value is below
                    // 8.
                    bits <<= ((locs[k] % 13) * 5 + 1);
                    bits = upper & bits;
                    bits >>= ((locs[k] % 13) * 5 + 1);
                    s[k] = (chars.Substring((int)bits, 1));
                }
            }

            // A dash follows every fifth character, giving the form
            // XXXXX-XXXXX-XXXXX-XXXXX-XXXXX-X.
            k = 1;
            foreach (string str in s)
            {
                if (k % 5 == 0)
                    result.Append(str + "-");
                else
                    result.Append(str);
                k++;
            }
                
            return result.ToString();
        }

        /// <summary>
        /// Static form of TransformKey taking the key and ID as arguments; AD is zeroed first so it
        /// has defined values when false is returned.
        /// </summary>
        public static bool TransformExternalKey(string Key, UInt64 ApplicationID, out ApplicationDefinition AD)
        {
            char[] c = Key.ToCharArray();
            int i = 0;
            int j = 0;
            int k;
            char[] st = new char[20];
            UInt64 lower = 0;
            UInt64 upper = 0;
            UInt64 bitsLower;
            string s = string.Empty;

            ApplicationKey AK;
            AK.lower = 0;
            AK.upper = 0;

            AD.application = 0;
            AD.custom = 0;
            AD.database = 0;
            AD.expire = 0;
            AD.module = 0;
            AD.options = 0;
            AD.users = 0;
            AD.version = 0;

            for (i = 0; i < Key.Length; i++)
            {
                s = Key.Substring(i, 1);
                k = chars.IndexOf(s);
                if (k == -1)
                {
                    if (s != "-")
                        return false;
                }
                else
                {
                    if (locs[j] < 12)
                    {
                        bitsLower = (UInt64)k;
                        bitsLower <<= locs[j] * 5;

                        lower |= bitsLower;
                    }
                    else if (locs[j] == 12)
                    {
                        UInt64 ed = (UInt64)k & 0x0f;
                        ed <<= 60;

                        bitsLower = ed;
                        lower |= bitsLower;
                        UInt64 bitsUpper = (((UInt64)k & 16) >> 4);
                        upper |= bitsUpper;
                    }
                    else
                    {
                        UInt64 bitsUpper = (UInt64)k;
                        bitsUpper <<= ((locs[j] % 13) * 5 + 1);
                        upper |= bitsUpper;

                    }
                    j++;
                }
            }
            System.Console.WriteLine("From Class\nLower Key:{0}\nUpper Key: {1}", lower, upper);
            AK.lower = lower ^ ApplicationID;
            AK.upper = upper ^ ApplicationID;
            System.Console.WriteLine("TransformExternalKey\tlower: = {0}", AK.lower);
            System.Console.WriteLine("TransformExternalKey\tupper: = {0}", AK.upper);

            // Only a key whose recomputed CRC matches its stored checksum is unpacked into AD.
            if (!isValid(AK)) return false;

            AD = TransformKeyToDefinition(AK);


            return true;
        }
    }
}
