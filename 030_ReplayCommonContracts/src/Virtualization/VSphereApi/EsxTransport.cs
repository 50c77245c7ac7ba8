using System;
using System.Collections.Generic;

namespace Replay.Common.Contracts.Virtualization.VSphereApi
{
    /// <summary>
    /// Contains ESX transport mode related setting/mechanisms.
    /// </summary>
    public static class EsxTransport
    {
        #region Fields

        /// <summary>
        /// Transport mode names are stored upper-case, and each lookup upper-cases its token before
        /// the check, so a caller can pass "hotadd" or "HotAdd" and still get a match.
        /// </summary>
        private static readonly SortedSet<string> _reusableTransportModes = new SortedSet<string>
        {
            "HOTADD"
        };

        /// <summary>
        /// The NBD modes count as single-threaded. A mode string that holds any one of them makes
        /// IsSingleThreadedTransportMode true, whatever else the string lists.
        /// </summary>
        private static readonly SortedSet<string> _singleThreadedTransportModes = new SortedSet<string>
        {
            "NBD",
            "NBDSSL"
        };

        private static readonly SortedSet<string> _multipleReadStreamsTransportModes = new SortedSet<string>
        {
            "NBD",
            "NBDSSL",
            "HOTADD"
        };

        #endregion

        #region Public methods

        /// <summary>
        /// Checks if a transport supports reusing connection and parameters.
        /// </summary>
        /// <param name="mode">The transport.</param>
        /// <returns><see langword="true"/> if transport supports such feature, <see langword="false"/> otherwise.</returns>
        public static bool IsReusableTransportMode(string mode)
        {
            if (string.IsNullOrEmpty(mode))
            {
                return false;
            }

            // The mode can be a colon-separated list such as "hotadd:nbd". One matching token is
            // enough, so "san:hotadd" counts as reusable.
            foreach (var currentMode in mode.Split(':'))
            {
                if (_reusableTransportModes.Contains(currentMode.ToUpperInvariant()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if a transport is single-threaded.
        /// </summary>
        /// <param name="mode">The transport.</param>
        /// <returns><see langword="true"/> if transport is single-threaded transport, <see langword="false"/> otherwise.</returns>
        public static bool IsSingleThreadedTransportMode(string mode)
        {
            if (string.IsNullOrEmpty(mode))
            {
                return false;
            }

            foreach (var currentMode in mode.Split(':'))
            {
                if (_singleThreadedTransportModes.Contains(currentMode.ToUpperInvariant()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if a transport supports multiple read streams.
        /// </summary>
        /// <param name="mode">The transport.</param>
        /// <returns><see langword="true"/> if transport supports multiple read streams, <see langword="false"/> otherwise.</returns>
        public static bool IsSupportingMultipleReadStreamsTransportMode(string mode)
        {
            if (string.IsNullOrEmpty(mode))
            {
                return false;
            }

            foreach (var currentMode in mode.Split(':'))
            {
                if (_multipleReadStreamsTransportModes.Contains(currentMode.ToUpperInvariant()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks if a transport is undefined.
        /// </summary>
        /// <param name="mode">The transport.</param>
        /// <returns><see langword="true"/> if transport is not defined, <see langword="false"/> otherwise.</returns>
        public static bool IsUndefinedTransportMode(string mode)
        {
            // IsNullOrWhiteSpace already covers null and empty, so "   " counts as undefined here
            // even though the other checks would split it and find no match.
            return string.IsNullOrEmpty(mode) || string.IsNullOrWhiteSpace(mode);
        }

        #endregion
    }
}
