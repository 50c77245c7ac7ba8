/*
 * Converts among OperatingSystemFamily values, Windows version numbers combined with a product
 * type, and free-form names. A description map is loaded once by the static constructor and shared
 * by the name parser and the name formatter. Parsing a name first tries exact matches against
 * those descriptions and the enum names, then falls back to keyword and version-token rules.
 * Version mapping works in both directions but loses information, because several families share
 * one version and some have none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Implementation.Utilities;

namespace Replay.Common.Contracts.Utilities.Converters {
    using OperatingSystem = global::System.OperatingSystem;
    public static class OperatingSystemFamilyConverter {
        /// <summary>
        /// Maps each family to its description. No method here writes to it after the static
        /// constructor.
        /// </summary>
        private static readonly IDictionary<OperatingSystemFamily, string> _converterDictionary;

        /// <summary>
        /// If GetAllDescriptions throws, the class fails to initialize and every later use of it
        /// throws TypeInitializationException.
        /// </summary>
        static OperatingSystemFamilyConverter() {
            _converterDictionary = OperatingSystemFamilyExtensions.GetAllDescriptions();
        }

        /// <summary>
        /// Returns null for any family not listed here, including WindowsServer2003, every Linux
        /// family and Unknown. Windows10, WindowsServer2016 and WindowsServer2019 all map to 10.0,
        /// so the returned version alone cannot tell them apart.
        /// </summary>
        public static OperatingSystem ToOperatingSystemVersion(OperatingSystemFamily family) {
            // Every result carries the NT platform ID, so only the version tells the families
            // apart.
            var platformId = PlatformID.Win32NT;

            // Windows 2000
            if (family == OperatingSystemFamily.Windows2000) {
                return new OperatingSystem(platformId, new Version(5, 0));
            }

            // Windows XP
            if (family == OperatingSystemFamily.WindowsXP) {
                return new OperatingSystem(platformId, new Version(5, 1));
            }

            // Only the R2 family has a case for 5.2. Plain WindowsServer2003 falls through to
            // null.
            if (family == OperatingSystemFamily.WindowsServer2003R2) {
                return new OperatingSystem(platformId, new Version(5, 2));
            }

            // Windows Vista
            if (family == OperatingSystemFamily.WindowsVista) {
                return new OperatingSystem(platformId, new Version(6, 0));
            }

            // Server 2008 shares 6.0 with Vista, and the pairs below share 6.1, 6.2 and 6.3 the
            // same way. Converting back therefore needs the product type to recover the exact
            // family.
            if (family == OperatingSystemFamily.WindowsServer2008) {
                return new OperatingSystem(platformId, new Version(6, 0));
            }

            // Windows 7
            if (family == OperatingSystemFamily.Windows7) {
                return new OperatingSystem(platformId, new Version(6, 1));
            }

            if (family == OperatingSystemFamily.WindowsServer2008R2) {
                return new OperatingSystem(platformId, new Version(6, 1));
            }

            // Windows 8
            if (family == OperatingSystemFamily.Windows8) {
                return new OperatingSystem(platformId, new Version(6, 2));
            }

            if (family == OperatingSystemFamily.WindowsServer2012) {
                return new OperatingSystem(platformId, new Version(6, 2));
            }

            // Windows 8.1
            if (family == OperatingSystemFamily.Windows81) {
                return new OperatingSystem(platformId, new Version(6, 3));
            }

            if (family == OperatingSystemFamily.WindowsServer2012R2) {
                return new OperatingSystem(platformId, new Version(6, 3));
            }

            // Windows 10
            if (family == OperatingSystemFamily.Windows10 || family == OperatingSystemFamily.WindowsServer2016 || family == OperatingSystemFamily.WindowsServer2019) {
                // This version has no build part, so its Build is -1. Fed back with a server
                // product type, it fails the 2019 threshold and yields WindowsServer2016 even when
                // the input was WindowsServer2019.
                return new OperatingSystem(platformId, new Version(10, 0));
            }

            // Reached by every family without a case above, so callers must handle null.
            return null;
        }

        /// <summary>
        /// Only major versions 5, 6 and 10 are recognised; anything else yields Unknown. A null
        /// version throws when Major is read. The build number is consulted only for 10.0 with a
        /// product type other than 1. For example, 10.0.17763 with product type 3 gives
        /// WindowsServer2019, and 10.0.14393 gives WindowsServer2016.
        /// </summary>
        public static OperatingSystemFamily ToOperatingSystemFamilyType(Version version, byte productType) {
            // A product type of 1 denotes a workstation edition.
            switch (version.Major) {
                // The build number is ignored for 5.x and 6.x.
                case 5:
                    switch (version.Minor) {
                        case 0:
                            return OperatingSystemFamily.Windows2000;
                        case 1:
                            return OperatingSystemFamily.WindowsXP;
                        case 2:
                            // For 5.2, the workstation product type gives the R2 family. Any other
                            // product type, including 0, gives plain WindowsServer2003.
                            return productType == 1
                                       ? OperatingSystemFamily.WindowsServer2003R2
                                       : OperatingSystemFamily.WindowsServer2003;
                        default:
                            return OperatingSystemFamily.Unknown;
                    }

                // For 6.0 to 6.3, product type 1 picks the client family and any other value picks
                // the server family.
                case 6:
                    switch (version.Minor) {
                        case 0:
                            return productType == 1
                                       ? OperatingSystemFamily.WindowsVista
                                       : OperatingSystemFamily.WindowsServer2008;
                        case 1:
                            return productType == 1
                                       ? OperatingSystemFamily.Windows7
                                       : OperatingSystemFamily.WindowsServer2008R2;
                        case 2:
                            return productType == 1
                                       ? OperatingSystemFamily.Windows8
                                       : OperatingSystemFamily.WindowsServer2012;
                        case 3:
                            return productType == 1
                                       ? OperatingSystemFamily.Windows81
                                       : OperatingSystemFamily.WindowsServer2012R2;
                        default:
                            return OperatingSystemFamily.Unknown;
                    }

                case 10:
                    switch (version.Minor) {
                        // For example, 10.0.19041 with product type 1 gives Windows10 without
                        // checking the build. With product type 2, 19041 is at least 17623 and
                        // gives WindowsServer2019.
                        case 0:
                            return productType == 1
                                       ? OperatingSystemFamily.Windows10
                                       : IsWindowsServer2019Build(version.Build)
                                           ? OperatingSystemFamily.WindowsServer2019
                                           : OperatingSystemFamily.WindowsServer2016;
                        default:
                            return OperatingSystemFamily.Unknown;
                    }

                // Any other major version, such as 4 or 11, gives Unknown.
                default:
                    return OperatingSystemFamily.Unknown;
            }
        }

        public static OperatingSystemFamily ToOperatingSystemFamilyType(string name) {
            // Null and empty input return here, so the later ToUpperInvariant and Split calls
            // never see null.
            if (string.IsNullOrEmpty(name)) {
                return OperatingSystemFamily.Unknown;
            }

            // An entry matches when the name equals its description, the description with spaces
            // removed, or the enum name, or when the name with spaces removed equals the enum
            // name, all ignoring case. For example, "windows server 2012" becomes
            // "windowsserver2012" and matches WindowsServer2012. If several entries match, the
            // first one the dictionary enumerates wins. If none match, DefaultIfEmpty supplies
            // Unknown.
            var result = _converterDictionary
                .Where(
                    x => string.Equals(name, x.Value, StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(name, x.Value.Replace(" ", string.Empty), StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(name, x.Key.ToString(), StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(name.Replace(" ", string.Empty), x.Key.ToString(), StringComparison.OrdinalIgnoreCase))
                .Select(x => x.Key)
                .DefaultIfEmpty(OperatingSystemFamily.Unknown)
                .First();

            // A match that is itself Unknown looks the same as no match, so parsing goes on to the
            // keyword rules.
            if (result != OperatingSystemFamily.Unknown) {
                return result;
            }

            // The name is upper-cased with the invariant culture so that the ordinal Contains
            // tests below behave as case-insensitive.
            var nameToUpper = name.ToUpperInvariant();
            // Tokens come only from splitting on single spaces, so a version must stand as a whole
            // word. "Ubuntu 18.04" yields the token 18.04, which equals none of the Ubuntu
            // numbers, so the result is LinuxUbuntu.
            var nameSplit = nameToUpper.Split(' ').ToList();

            // Windows
            if (IsWindows(nameToUpper)) {
                // Windows Server
                if (IsServer(nameToUpper)) {
                    // Windows Server 2003
                    if (nameToUpper.Contains("2003")) {
                        // Server years are tested oldest first with Contains, so a name holding
                        // both 2003 and 2008 resolves to 2003. The letters R2 anywhere in the name
                        // select the R2 variant.
                        return IsR2(nameToUpper) ? OperatingSystemFamily.WindowsServer2003R2 : OperatingSystemFamily.WindowsServer2003;
                    }

                    // Windows Server 2008
                    if (nameToUpper.Contains("2008")) {
                        return IsR2(nameToUpper) ? OperatingSystemFamily.WindowsServer2008R2 : OperatingSystemFamily.WindowsServer2008;
                    }

                    // Windows Server 2012
                    if (nameToUpper.Contains("2012")) {
                        return IsR2(nameToUpper) ? OperatingSystemFamily.WindowsServer2012R2 : OperatingSystemFamily.WindowsServer2012;
                    }

                    // Windows Server 2016
                    if (nameToUpper.Contains("2016")) {
                        return OperatingSystemFamily.WindowsServer2016;
                    }

                    // Windows Server 2019
                    if (nameToUpper.Contains("2019")) {
                        // A server name with none of these years leaves the Windows branch. The
                        // Linux tests are else-if alternatives, so it skips them, reaches the
                        // LINUX check and then ends as Unknown, as "Windows Server 2022" does.
                        return OperatingSystemFamily.WindowsServer2019;
                    }
                } else {
                    // Client names are matched by substring for 2000, XP and VISTA but by whole
                    // token for version numbers. A number joined to other characters, as in 7SP1,
                    // matches no token.
                    if (nameToUpper.Contains("2000")) {
                        return OperatingSystemFamily.Windows2000;
                    }

                    if (nameToUpper.Contains("XP")) {
                        return OperatingSystemFamily.WindowsXP;
                    }

                    // Windows Vista
                    if (nameToUpper.Contains("VISTA")) {
                        return OperatingSystemFamily.WindowsVista;
                    }

                    // Windows 7
                    if (nameSplit.Any(s => string.Equals(s, "7"))) {
                        return OperatingSystemFamily.Windows7;
                    }

                    // Windows 8
                    if (nameSplit.Any(s => string.Equals(s, "8"))) {
                        return OperatingSystemFamily.Windows8;
                    }

                    // Windows 8.1
                    if (nameSplit.Any(s => string.Equals(s, "8.1") || string.Equals(s, "81") || string.Equals(s, "8.x", StringComparison.CurrentCultureIgnoreCase))) {
                        // Reached for "Windows 8.1" because its token 8.1 does not equal 8. The
                        // token 8.x is already upper-cased to 8.X, which the case-insensitive
                        // comparison still accepts.
                        return OperatingSystemFamily.Windows81;
                    }

                    // Windows 10
                    if (nameSplit.Any(s => string.Equals(s, "10"))) {
                        // Windows 10 is tested last, so a client name with both a 7 token and a 10
                        // token resolves to Windows7.
                        return OperatingSystemFamily.Windows10;
                    }
                }
            }
            // Linux - Debian
            else if (IsDebian(nameToUpper)) {
                // Distributions are tested in this fixed order, and a name that mentions two of
                // them takes the first branch. Within a distribution, version tokens are tried in
                // the order shown. A name without any listed number gets the distribution's
                // generic family.
                if (nameSplit.Any(s => string.Equals(s, "7"))) {
                    return OperatingSystemFamily.LinuxDebian7;
                }

                if (nameSplit.Any(s => string.Equals(s, "8"))) {
                    return OperatingSystemFamily.LinuxDebian8;
                }

                if (nameSplit.Any(s => string.Equals(s, "9"))) {
                    return OperatingSystemFamily.LinuxDebian9;
                }

                if (nameSplit.Any(s => string.Equals(s, "10"))) {
                    return OperatingSystemFamily.LinuxDebian10;
                }

                return OperatingSystemFamily.LinuxDebian;
            }
            // Linux - Ubuntu
            else if (IsUbuntu(nameToUpper)) {
                // "Ubuntu 20 LTS" gives LinuxUbuntu20. Ubuntu 11 and earlier have no token check
                // and give LinuxUbuntu.
                if (nameSplit.Any(s => string.Equals(s, "12"))) {
                    return OperatingSystemFamily.LinuxUbuntu12;
                }

                if (nameSplit.Any(s => string.Equals(s, "13"))) {
                    return OperatingSystemFamily.LinuxUbuntu13;
                }

                if (nameSplit.Any(s => string.Equals(s, "14"))) {
                    return OperatingSystemFamily.LinuxUbuntu14;
                }

                if (nameSplit.Any(s => string.Equals(s, "15"))) {
                    return OperatingSystemFamily.LinuxUbuntu15;
                }

                if (nameSplit.Any(s => string.Equals(s, "16"))) {
                    return OperatingSystemFamily.LinuxUbuntu16;
                }

                if (nameSplit.Any(s => string.Equals(s, "17"))) {
                    return OperatingSystemFamily.LinuxUbuntu17;
                }

                if (nameSplit.Any(s => string.Equals(s, "18"))) {
                    return OperatingSystemFamily.LinuxUbuntu18;
                }

                if (nameSplit.Any(s => string.Equals(s, "19"))) {
                    return OperatingSystemFamily.LinuxUbuntu19;
                }

                if (nameSplit.Any(s => string.Equals(s, "20"))) {
                    return OperatingSystemFamily.LinuxUbuntu20;
                }

                return OperatingSystemFamily.LinuxUbuntu;
            }
            // Linux - CentOS
            else if (IsCentOs(nameToUpper)) {
                // Every path in this branch returns, so a CentOS name never reaches the generic
                // Linux result. "CentOS Linux 6" gives LinuxCentos6.
                if (nameSplit.Any(s => string.Equals(s, "5"))) {
                    return OperatingSystemFamily.LinuxCentos5;
                }

                if (nameSplit.Any(s => string.Equals(s, "6"))) {
                    return OperatingSystemFamily.LinuxCentos6;
                }

                // Version 7 of this distribution maps to LinuxCentos7, and version 8 maps to
                // LinuxCentos8.
                if (nameSplit.Any(s => string.Equals(s, "7"))) {
                    return OperatingSystemFamily.LinuxCentos7;
                }

                if (nameSplit.Any(s => string.Equals(s, "8"))) {
                    return OperatingSystemFamily.LinuxCentos8;
                }

                return OperatingSystemFamily.LinuxCentos;
            }
            // Linux - RedHat
            else if (IsRedHat(nameToUpper)) {
                // IsRedHat accepts REDHAT, RED HAT or RHEL, so "RHEL 8" gives LinuxRedhat8.
                if (nameSplit.Any(s => string.Equals(s, "5"))) {
                    return OperatingSystemFamily.LinuxRedhat5;
                }

                if (nameSplit.Any(s => string.Equals(s, "6"))) {
                    return OperatingSystemFamily.LinuxRedhat6;
                }

                if (nameSplit.Any(s => string.Equals(s, "7"))) {
                    return OperatingSystemFamily.LinuxRedhat7;
                }

                if (nameSplit.Any(s => string.Equals(s, "8"))) {
                    return OperatingSystemFamily.LinuxRedhat8;
                }

                return OperatingSystemFamily.LinuxRedhat;
            }
            // Linux - Oracle
            else if (IsOracle(nameToUpper)) {
                if (nameSplit.Any(s => string.Equals(s, "5"))) {
                    return OperatingSystemFamily.LinuxOracle5;
                }

                if (nameSplit.Any(s => string.Equals(s, "6"))) {
                    return OperatingSystemFamily.LinuxOracle6;
                }

                if (nameSplit.Any(s => string.Equals(s, "7"))) {
                    return OperatingSystemFamily.LinuxOracle7;
                }

                if (nameSplit.Any(s => string.Equals(s, "8"))) {
                    return OperatingSystemFamily.LinuxOracle8;
                }

                return OperatingSystemFamily.LinuxOracle;
            }
            // Linux - Scientific
            else if (IsScientific(nameToUpper)) {
                if (nameSplit.Any(s => string.Equals(s, "5"))) {
                    return OperatingSystemFamily.LinuxScientific5;
                }

                if (nameSplit.Any(s => string.Equals(s, "6"))) {
                    return OperatingSystemFamily.LinuxScientific6;
                }

                if (nameSplit.Any(s => string.Equals(s, "7"))) {
                    return OperatingSystemFamily.LinuxScientific7;
                }

                if (nameSplit.Any(s => string.Equals(s, "8"))) {
                    return OperatingSystemFamily.LinuxScientific8;
                }

                return OperatingSystemFamily.LinuxScientific;
            }
            // Linux - OpenSUSE
            else if (IsOpenSuse(nameToUpper)) {
                // OpenSUSE is tested before SLED and SLES, and IsSles also accepts SUSE. Because
                // of that order, "openSUSE 15" gives LinuxOpensuse15 rather than LinuxSles15.
                if (nameSplit.Any(s => string.Equals(s, "12"))) {
                    return OperatingSystemFamily.LinuxOpensuse12;
                }

                if (nameSplit.Any(s => string.Equals(s, "15"))) {
                    return OperatingSystemFamily.LinuxOpensuse15;
                }

                return OperatingSystemFamily.LinuxOpensuse;
            }
            // Linux - SLED
            else if (IsSled(nameToUpper)) {
                // A name such as "SUSE SLED 12" is caught here, giving LinuxSled12, before the
                // SUSE test in IsSles could claim it.
                if (nameSplit.Any(s => string.Equals(s, "11"))) {
                    return OperatingSystemFamily.LinuxSled11;
                }

                if (nameSplit.Any(s => string.Equals(s, "12"))) {
                    return OperatingSystemFamily.LinuxSled12;
                }

                if (nameSplit.Any(s => string.Equals(s, "15"))) {
                    return OperatingSystemFamily.LinuxSled15;
                }

                return OperatingSystemFamily.LinuxSled;
            }
            // Linux - SLES
            else if (IsSles(nameToUpper)) {
                // Any remaining name containing SUSE lands here. For example, "SUSE Linux
                // Enterprise Server 12" gives LinuxSles12.
                if (nameSplit.Any(s => string.Equals(s, "11"))) {
                    return OperatingSystemFamily.LinuxSles11;
                }

                if (nameSplit.Any(s => string.Equals(s, "12"))) {
                    return OperatingSystemFamily.LinuxSles12;
                }

                if (nameSplit.Any(s => string.Equals(s, "15"))) {
                    return OperatingSystemFamily.LinuxSles15;
                }

                return OperatingSystemFamily.LinuxSles;
            }

            // Reached only by names that matched no distribution keyword, including Windows names
            // that fit no rule above. For example, "Arch Linux" gives Linux.
            if (IsLinux(nameToUpper)) {
                return OperatingSystemFamily.Linux;
            }

            return OperatingSystemFamily.Unknown;
        }

        /// <summary>
        /// A family missing from the map gets a localized unknown text from resources, using the
        /// given culture or else the resource class's default. A family in the map returns its
        /// stored description whatever the culture.
        /// </summary>
        public static string ToOperatingSystemFamilyName(OperatingSystemFamily type, System.Globalization.CultureInfo culture = null) {
            if (!_converterDictionary.ContainsKey(type)) {
                return UtilitiesLocalization.ResourceManager.GetString("OperatingSystemFamilyIsUnknown", culture ?? UtilitiesLocalization.Culture);
            }

            return _converterDictionary[type];
        }

        /// <summary>
        /// The threshold is inclusive: build 17623 counts as Server 2019 and 17622 does not. In
        /// this class it is consulted only for 10.0 versions without the workstation product type.
        /// </summary>
        public static bool IsWindowsServer2019Build(int buildNumber) {
            return buildNumber >= 17623;
        }

        /// <summary>
        /// Each keyword helper expects an already upper-cased name and tests a plain substring, so
        /// the keyword also matches inside a longer word.
        /// </summary>
        private static bool IsWindows(string nameToUpper) {
            return nameToUpper.Contains("WINDOWS");
        }

        private static bool IsServer(string nameToUpper) {
            return nameToUpper.Contains("SERVER");
        }

        /// <summary>
        /// Any R2 sequence counts, even one inside another word.
        /// </summary>
        private static bool IsR2(string nameToUpper) {
            return nameToUpper.Contains("R2");
        }

        private static bool IsLinux(string nameToUpper) {
            return nameToUpper.Contains("LINUX");
        }

        private static bool IsUbuntu(string nameToUpper) {
            return nameToUpper.Contains("UBUNTU");
        }

        private static bool IsDebian(string nameToUpper) {
            return nameToUpper.Contains("DEBIAN");
        }

        private static bool IsCentOs(string nameToUpper) {
            return nameToUpper.Contains("CENTOS");
        }

        /// <summary>
        /// A name containing SOLARIS fails this test and goes on to the later distribution checks.
        /// It usually ends as Unknown unless it also contains LINUX.
        /// </summary>
        private static bool IsOracle(string nameToUpper) {
            return nameToUpper.Contains("ORACLE") && !nameToUpper.Contains("SOLARIS");
        }

        private static bool IsScientific(string nameToUpper) {
            return nameToUpper.Contains("SCIENTIFIC");
        }

        private static bool IsRedHat(string nameToUpper) {
            return nameToUpper.Contains("REDHAT") || nameToUpper.Contains("RED HAT") || nameToUpper.Contains("RHEL");
        }

        private static bool IsOpenSuse(string nameToUpper) {
            return nameToUpper.Contains("OPENSUSE") || nameToUpper.Contains("OPEN SUSE");
        }

        /// <summary>
        /// SUSE matches any name containing it, including OPENSUSE names. That is why IsOpenSuse
        /// and IsSled are checked before this helper.
        /// </summary>
        private static bool IsSles(string nameToUpper) {
            return nameToUpper.Contains("SLES") || nameToUpper.Contains("SUSE");
        }

        private static bool IsSled(string nameToUpper) {
            return nameToUpper.Contains("SLED");
        }
    }
}
