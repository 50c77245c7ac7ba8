/*
 * Validates user-supplied host names, share names, drive-letter local paths, backslash network
 * paths, e-mail addresses, user names and customer IDs, throwing ArgumentException with a
 * localized message at the first rule that fails. Path checks run through VerifyPathInternal,
 * which checks emptiness, the UncwPathBeginning prefix and length, and then hands the path to the
 * local or network splitter. The splitter checks the root and invalid characters and returns the
 * name parts. VerifyPathInternal then checks each part for emptiness, reserved device names and
 * leading or trailing spaces or dots. Several character sets come from
 * Path.GetInvalidFileNameChars and the Path separator fields, so what passes depends on the
 * platform the code runs on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using Replay.Localization.Base.Contracts;

namespace Replay.Common.Implementation.Utilities
{
    /// <summary>
    /// Tools to clarify URI syntax
    /// </summary>
    public static class UriSyntaxVerificationHelper
    {
        #region Consts

        /// <summary>
        /// The string is appended to input in order to mark that it is UNCW path. Used internally.
        /// </summary>
        private const string UncwPathBeginning = @"\\\\?\\";

        /// <summary>
        /// Path beginning for valid network addresses
        /// </summary>
        private const string ValidNetworkPathBeginning = @"\\";

        /// <summary>
        /// MAX_PATH, only for non-UNCW paths
        /// </summary>
        private const int MaxPath = 256;

        // http://stackoverflow.com/questions/386294/what-is-the-maximum-length-of-a-valid-email-address
        private const uint MaxValidLength = 254;

        /// <summary>
        /// One limit covers both VerifyUserName and VerifyCustomerId.
        /// </summary>
        private const int MaxUserNameLength = 256;

        #endregion Consts

        #region Private Properties

        /// <summary>
        /// Tested only against the first and last character of each path part.
        /// </summary>
        private static readonly char[] InvalidNameStartEndChars = new[] { ' ', '.' };

        /// <summary>
        /// Compared case-insensitively against whole path parts, so "CON" is rejected but "con.txt"
        /// is not.
        /// </summary>
        private static readonly string[] ReservedNames = new[] { "con", "prn", "aux", "nul",
            "com1", "com2", "com3", "com4", "com5", "com6", "com7", "com8", "com9",
            "lpt1", "lpt2", "lpt3", "lpt4", "lpt5", "lpt6", "lpt7", "lpt8", "lpt9" };

        /// <summary>
        /// Requires a drive letter, a colon and a slash or backslash at the start: "c:/data" and
        /// "C:\data" match, "C:" and "data\x" do not.
        /// </summary>
        private static readonly Regex ValidLocalPathBeginning = new Regex(@"^(?i:([a-z]):[\\/])", RegexOptions.Compiled);

        private static readonly char[] LocalPathSeparators = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };

        /// <summary>
        /// The separators are taken out of the invalid set so they survive until the path is split
        /// on them.
        /// </summary>
        private static readonly IEnumerable<char> InvalidRelativePathChars = Path.GetInvalidFileNameChars().Except(LocalPathSeparators);

        private static readonly char[] _networkPathSeparator = new[] { '\\' };

        /// <summary>
        /// Backslash is the only separator allowed in network paths, so it is the only character
        /// excluded here.
        /// </summary>
        private static readonly IEnumerable<char> _invalidNetworkPathChars = Path.GetInvalidFileNameChars().Except(_networkPathSeparator);

        /// <summary>
        /// Collection of invalid chars for hostname.
        /// Also common for UNC path
        /// </summary>
        private static readonly char[] InvalidHostnameChars = new[] { '~', '!', '@', '#', '$', '%', '^', '&', '*', '(', ')', '=', '+',
                '_', '[', ']', '{', '}', '\\', '|', ';', ':', '"', ',', '<', '>', '/', '?', ' ' }.Union(
            Path.GetInvalidFileNameChars()).ToArray();

        /// <summary>
        /// Collection of invalid chars for user name.
        /// </summary>
        private static readonly char[] InvalidUserNameChars = new[] { '"', '/', '\\', '[', ']', ':', ';', '|', '=', ',', '+', '*', '?', '<', '>' };
        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// A name that Uri.CheckHostName recognises passes without the length and character checks.
        /// </summary>
        public static void VerifyHostName(string hostName)
        {
            VerifyHostNameInternal(hostName);
        }

        public static void VerifyShareName(string shareName)
        {
            if (String.IsNullOrWhiteSpace(shareName))
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.ShareNameCannotBeEmpty));
            }
            // Intersect yields each offending character once, so "a<b<" on Windows reports a
            // single "<".
            if (shareName.Intersect(Path.GetInvalidFileNameChars()).Any())
            {
                var invalidChars = shareName.Intersect(Path.GetInvalidFileNameChars()).ToArray();
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.ShareNameContainsInvalidSymbols, String.Join<char>(", ", invalidChars)));
            }
        }

        /// <summary>
        /// Checks if path is local
        /// Verifies path against invalid chars
        /// </summary>
        public static void VerifyLocalPath(string path)
        {
            VerifyPathInternal(path, true);
        }

        public static void VerifyLocalFilePath(string path)
        {
            VerifyPathInternal(path, true);
            // path.Last() is safe here because VerifyPathInternal has already rejected empty
            // input; "C:\data\" fails because nothing follows the final separator.
            if (LocalPathSeparators.Contains(path.Last()))
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.FileNameCannotBeEmpty));
            }
        }

        /// <summary>
        /// Checks if path is network. Expected format is "\\Host\..."
        /// Verifies path against invalid chars
        /// </summary>
        public static void VerifyNetworkPath(string path)
        {
            VerifyPathInternal(path, false);
        }

        public static void VerifyEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                throw new ArgumentException(UtilitiesLocalization.EmailCannotBeNullOrEmpty);
            }
            // Null and whitespace are caught first because IsValidEmail reads Length without a
            // null check.
            if (!IsValidEmail(email))
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.InvalidEmailFormat, email));
            }
        }

        public static bool IsValidEmail(string email)
        {
            // 254 characters is the longest accepted address; longer input returns false without
            // parsing.
            if (email.Length > MaxValidLength)
            {
                return false;
            }

            try
            {
                var addr = new MailAddress(email);
                return (addr.Address == email);
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks run in order: empty, then too long, then invalid characters, each reported with
        /// its own message.
        /// </summary>
        public static void VerifyUserName(string userName)
        {
            if (String.IsNullOrWhiteSpace(userName))
            {
                throw new ArgumentException(UtilitiesLocalization.UserNameCannotBeNullOrEmpty);
            }
            if (userName.Length > MaxUserNameLength)
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.UserNameIsTooLong, MaxUserNameLength));
            }
            if (userName.Intersect(InvalidUserNameChars).Any())
            {
                var invalidChars = userName.Intersect(InvalidUserNameChars).ToArray();
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.UserNameContainsInvalidSymbols, String.Join<char>(", ", invalidChars)));
            }
        }

        /// <summary>
        /// Applies the same rules and limits as VerifyUserName, reporting them with customer-ID
        /// messages.
        /// </summary>
        public static void VerifyCustomerId(string userName)
        {
            if (String.IsNullOrWhiteSpace(userName))
            {
                throw new ArgumentException(UtilitiesLocalization.CustomerIdCannotBeNullOrEmpty);
            }
            if (userName.Length > MaxUserNameLength)
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.CustomerIdIsTooLong, MaxUserNameLength));
            }
            if (userName.Intersect(InvalidUserNameChars).Any())
            {
                var invalidChars = userName.Intersect(InvalidUserNameChars).ToArray();
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.CustomerIdContainsInvalidSymbols, String.Join<char>(", ", invalidChars)));
            }
        }
        #endregion Public Methods

        #region Private Methods

        private static void VerifyPathInternal(string path, bool isLocal)
        {
            if (String.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.PathCannotBeEmpty));
            }
            if (path.StartsWith(UncwPathBeginning, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.UnsupportedUncwFormat));
            }
            // The limit counts the full input, including the drive prefix or the leading
            // backslashes.
            if (path.Length > MaxPath)
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.PathIsTooLong, MaxPath));
            }

            // After this call, local parts exclude the drive root, and network parts exclude the
            // host, which has already been validated.
            var nameParts = isLocal ? CheckAndSplitLocalPath(path) : CheckAndSplitNetworkPath(path);

            // Check if the path ends with path separator, the last item will be just empty. It should be removed before further handling.
            if (String.IsNullOrEmpty(nameParts.Last()))
            {
                // Only one trailing empty part is dropped. "C:\" becomes an empty list and passes,
                // while "C:\a\\" keeps an empty part and fails below.
                nameParts.RemoveAt(nameParts.Count - 1);
            }

            // Doubled separators create empty parts, for example "C:\a\\b" gives ["a", "", "b"];
            // rejecting them first also keeps First() and Last() below from meeting an empty
            // string.
            if (nameParts.Contains(String.Empty))
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.PathContainsEmptyName));
            }
            if (nameParts.Intersect(ReservedNames, StringComparer.OrdinalIgnoreCase).Any())
            {
                var reservedWords = string.Join(", ", nameParts.Intersect(ReservedNames, StringComparer.OrdinalIgnoreCase));
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.PathContainsReservedWords, reservedWords));
            }

            // Collects the first and last character of every part, so "C:\data.\x" fails on the
            // trailing '.' of "data.".
            if (nameParts.Aggregate(Enumerable.Empty<char>(), (acc, i) =>
                    acc.Concat(new[] { i.First(), i.Last() }))
                .Intersect(InvalidNameStartEndChars).Any())
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.PathContainsWrongName));
            }
        }

        /// <summary>
        /// Remove local storage identity part from path ("C:\")
        /// Return splitted path
        /// </summary>
        private static List<String> CheckAndSplitLocalPath(String path)
        {
            if (!ValidLocalPathBeginning.IsMatch(path))
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.LocalPathCanNotBeRelative));
            }
            // The regex guarantees exactly three root characters (letter, colon and separator), so
            // dropping them leaves only the relative part.
            path = path.Remove(0, 3);
            if (path.Intersect(InvalidRelativePathChars).Any())
            {
                var invalidChars = path.Intersect(InvalidRelativePathChars).ToArray();
                // Offending characters are joined without separators in the message, unlike the
                // host and user-name messages.
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.PathContainsInvalidCharacters, new string(invalidChars)));
            }

            return path.Split(LocalPathSeparators).ToList();
        }

        /// <summary>
        /// Check and split network path
        /// Return splitted path
        /// </summary>
        private static List<string> CheckAndSplitNetworkPath(string path)
        {
            // Remove network identity part from path ("\\")
            if (!path.StartsWith(ValidNetworkPathBeginning, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.NetworkPathHasWrongFormat));
            }
            // Drops the two leading backslashes, so "\\server\share\dir" becomes
            // "server\share\dir" and splits into ["server", "share", "dir"].
            path = path.Remove(0, 2);

            if (path.Intersect(_invalidNetworkPathChars).Any())
            {
                var invalidChars = path.Intersect(_invalidNetworkPathChars).ToArray();
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.PathContainsInvalidCharacters, new string(invalidChars)));
            }

            // 2. Getting parts of the path and its amount
            var nameParts = path.Split(_networkPathSeparator).ToList();
            // First item in parts is the name of host, so it should not be less than 2
            if (nameParts.Count < 2)
            {
                // "\\server" alone gives one part and is rejected because a share name must follow
                // the host.
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.NetworkPathHasWrongFormat));
            }

            // 3. Check the first part as host
            try
            {
                VerifyHostNameInternal(nameParts[0]);
            }
            catch (ArgumentException e)
            {
                // The inner exception keeps the detailed host-name failure, while the outer
                // message reports the network path's host.
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.NetworkPathHasInvaldHostName), e);
            }
            nameParts.RemoveAt(0);

            return nameParts;
        }

        private static void VerifyHostNameInternal(string hostName)
        {
            if (string.IsNullOrEmpty(hostName))
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.HostnameCannotBeEmpty, MaxPath));
            }

            // Names that Uri.CheckHostName accepts as DNS, IPv4 or IPv6 return immediately; only
            // names it rejects, such as one containing a space, reach the length and character
            // checks below.
            var valRes = Uri.CheckHostName(hostName);
            if (valRes != UriHostNameType.Unknown)
            {
                return;
            }

            if (hostName.Length > MaxPath)
            {
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.HostNameIsTooLong, MaxPath));
            }
            // '.' and '-' are not in the invalid set, so a name such as "my-host.local" that
            // reaches this check passes it.
            if (hostName.Intersect(InvalidHostnameChars).Any())
            {
                var invalidChars = hostName.Intersect(InvalidHostnameChars).ToArray();
                throw new ArgumentException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.HostNameContainsInvalidSymbols, String.Join<char>(", ", invalidChars)));
            }
        }
        #endregion Private Methods
    }
}
