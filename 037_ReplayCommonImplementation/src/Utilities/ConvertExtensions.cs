namespace Replay.Common.Implementation.Utilities
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    using Replay.Common.Contracts.Mounts;
    using Replay.Common.Contracts.VirtualDiskDriver;
    using Replay.Localization.Base.Contracts;

    /// <summary>
    /// This class contains conversion extension methods
    /// </summary>
    public static class ConvertExtensions
    {
        /// <summary>
        /// Converts an object to a UInt16 type, only if the value can be converted to the type
        /// </summary>
        /// <param name="value">
        /// The value to convert
        /// </param>
        /// <returns>
        /// An UInt16 type
        /// </returns>
        public static ushort ToUInt16(this object value)
        {
            // Throws FormatException for text that is not a number and OverflowException outside
            // 0..65535. A null value gives 0 and does not throw.
            return Convert.ToUInt16(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts an object to a int, only if the value can be converted to the type
        /// </summary>
        /// <param name="value">
        /// The value to convert
        /// </param>
        /// <returns>
        /// A integer
        /// </returns>
        public static int ToInt32(this object value)
        {
            // A null value gives 0. Text is parsed with the invariant culture, so "1,000" fails on
            // every machine regardless of the regional settings.
            return Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts an object to a long, only if the value can be converted to the type
        /// </summary>
        /// <param name="value">
        /// The value to convert
        /// </param>
        /// <returns>
        /// A long
        /// </returns>
        public static long ToInt64(this object value)
        {
            // Same rules as ToInt32 with the Int64 range; a double value is rounded to the nearest
            // integer, not truncated.
            return Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts an object to a string, based on the convertible interface
        /// </summary>
        /// <param name="value">
        /// The value to convert
        /// </param>
        /// <returns>
        /// The converted value, if it is convertible, null otherwise
        /// </returns>
        public static string ToInvariantString(this object value)
        {
            // A null value gives an empty string, not null. IFormattable values are formatted
            // invariantly, so 1.5 always becomes "1.5".
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts an object to a boolean, based on the convertible interface
        /// </summary>
        /// <param name="value">
        /// The value to convert
        /// </param>
        /// <returns>
        /// The converted value
        /// </returns>
        public static bool ToBoolean(this object value)
        {
            // Strings must read "True" or "False" in any case; "1" or "yes" throws
            // FormatException. Numbers map nonzero to true, and null gives false.
            return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts UTC time to system local time
        /// </summary>
        /// <param name="value">
        /// Utc DateTime which has to be converted to system local time
        /// </param>
        /// <returns>
        /// Converted value
        /// </returns>
        public static DateTime UtcToLocal(DateTime value)
        {
            // A value whose Kind is already Local is returned unchanged; Unspecified is treated as
            // UTC.
            return TimeZone.CurrentTimeZone.ToLocalTime(value);
        }

        /// <summary>
        /// Converts a string to a Guid
        /// </summary>
        /// <param name="value">
        /// The string to convert to a guid
        /// </param>
        /// <param name="useMD5Hash">
        /// the flag which indicates whether to compute a message-digest fingerprint of value using the MD5 algorithm
        /// </param>
        /// <returns>
        /// A Guid of a given string
        /// </returns>
        public static Guid ToGuid(this string value, bool useMD5Hash = false)
        {
            if (useMD5Hash)
            {
                // Have to use MD5 here, since other method can return
                // not a valid ids (different for 32/64 os).
                using (var md5Hasher = MD5.Create())
                {
                    // Encoding.Default is the machine's ANSI code page, so a string with non-ASCII
                    // characters can hash to different Guids on machines with different code
                    // pages.
                    var hash = md5Hasher.ComputeHash(Encoding.Default.GetBytes(value));
                    // The 16-byte MD5 digest fills the Guid exactly, so equal strings always map
                    // to equal Guids.
                    return new Guid(hash);
                }
            }
            else
            {
                // string.GetHashCode is not stable across processes, bitness or runtimes, so this
                // Guid is fit only for comparison within one process.
                return ToGuid(value.GetHashCode());
            }
        }

        /// <summary>
        /// Converts a integer to a Guid
        /// </summary>
        /// <param name="value">
        /// The integer to convert to a guid
        /// </param>
        /// <returns>
        /// A Guid of a given integer
        /// </returns>
        public static Guid ToGuid(this int value)
        {
            // Only the first 4 of the 16 bytes are filled and the rest stay zero. For example, 1
            // gives 00000001-0000-0000-0000-000000000000.
            var bytes = new byte[16];
            BitConverter.GetBytes(value).CopyTo(bytes, 0);
            return new Guid(bytes);
        }

        /// <summary>
        /// It converts from Guid to Int32.
        /// </summary>
        /// <param name="value">
        /// The Guid value.
        /// </param>
        /// <returns>
        /// The Int32 corresponding to Guid.
        /// </returns>
        public static int ToInt32(Guid value)
        {
            // Reads the first 4 bytes of the Guid, so it undoes ToGuid(int) exactly, but it loses
            // the other 12 bytes of any other Guid.
            return BitConverter.ToInt32(value.ToByteArray(), 0);
        }

        /// <summary>
        /// Performs a logical exclusive-OR (XOR) operation between two specified 128-bit signed integers.
        /// </summary>
        /// <param name="value1">
        /// The first Guid value in the XOR operation to evaluate.
        /// </param>
        /// <param name="value2">
        /// The second Guid value in the XOR operation to evaluate.
        /// </param>
        /// <returns>
        /// Guid whose value is the result of the XOR operation.
        /// </returns>
        public static Guid XorTwoGuids(Guid value1, Guid value2)
        {
            var value1Bytes = value1.ToByteArray();
            var value2Bytes = value2.ToByteArray();
            var resultBytes = new byte[value1Bytes.Length];
            for (var i = 0; i < resultBytes.Length; i++)
            {
                // XOR is its own inverse: XorTwoGuids(XorTwoGuids(a, b), b) returns a, and XOR
                // with Guid.Empty returns the input.
                resultBytes[i] = (byte)(value1Bytes[i] ^ value2Bytes[i]);
            }
            
            return new Guid(resultBytes);
        }
        
        /// <summary>
        /// Generates 256-bit key for encryption and converts it to string in Convert.ToBase64String formant
        /// </summary>
        /// <returns>
        /// Generated key
        /// </returns>
        public static string GenerateKey()
        {
            using (var passwordGenerator = RandomNumberGenerator.Create())
            {
                // 32 bytes is 256 bits, which encodes to a 44-character Base64 string ending in
                // one '='.
                byte[] bytes = new byte[32];
                passwordGenerator.GetBytes(bytes);
                string key = Convert.ToBase64String(bytes);
                return key;
            }
        }

        /// <summary>
        /// Converts MountType to MountFlags
        /// </summary>
        /// <param name="mountType">
        /// The mount type
        /// </param>
        /// <returns>
        /// The corresponding mount flags
        /// </returns>
        public static MountFlags ToMountFlags(this MountType mountType)
        {
            switch (mountType)
            {
                case MountType.ReadOnly:
                    return MountFlags.ReadOnly;
                case MountType.Volume:
                    return MountFlags.Volume;
                case MountType.Writable:
                    return MountFlags.Writable;
                case MountType.DifferentialRw:
                    // Each differential mode also carries its base access flag, so code that tests
                    // only Writable, ReadOnly or Volume still sees it.
                    return MountFlags.DifferentialRw | MountFlags.Writable;
                case MountType.ReadOnlyWithPreviousWrites:
                    return MountFlags.DifferentialRo | MountFlags.ReadOnly;
                case MountType.VolumeDifferentialRw:
                    return MountFlags.VolumeDifferentialRw | MountFlags.Volume;
                default:
                    // Any MountType value without a mapping, including new enum members, throws
                    // instead of mounting with a guessed mode.
                    throw new InvalidOperationException(
                        SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.UnableToConverMountType, mountType));
            }
        }
    }
}
