using System;
using System.Collections.Generic;
using System.Linq;
using Replay.Common.Contracts.Metadata.System;

namespace Replay.Common.Contracts.Utilities.Converters {
    using OperatingSystem = global::System.OperatingSystem;
    /// <summary>
    /// Converts between OperatingSystemFamily values, Windows version numbers and free-text OS
    /// names. Display names come from one table built at type load, which is used for lookups in
    /// both directions.
    /// </summary>
    public static class OperatingSystemFamilyConverter {
        private static readonly IDictionary<OperatingSystemFamily, string> _converterDictionary;

        static OperatingSystemFamilyConverter() {
            // Built once in the static constructor. Both the name lookup and the display-name
            // lookup depend on it, so a family missing from GetAllDescriptions can only be reached
            // through the keyword rules below.
            _converterDictionary = OperatingSystemFamilyExtensions.GetAllDescriptions();
        }

        /// <summary>
        /// Returns null for any family not listed here, including Windows2003, every Linux family
        /// and Unknown. Windows10, Windows2016 and Windows2019 all map to 10.0, so the returned
        /// version alone cannot tell them apart.
        /// </summary>
        public static OperatingSystem ToOperatingSystemVersion(OperatingSystemFamily family) {
            var platformId = PlatformID.Win32NT;

            // Windows 2000
            if (family == OperatingSystemFamily.Windows2000) {
                return new OperatingSystem(platformId, new Version(5, 0));
            }

            // Windows XP
            if (family == OperatingSystemFamily.WindowsXp) {
                return new OperatingSystem(platformId, new Version(5, 1));
            }

            if (family == OperatingSystemFamily.Windows2003R2) {
                return new OperatingSystem(platformId, new Version(5, 2));
            }

            // Windows Vista
            if (family == OperatingSystemFamily.WindowsVista) {
                return new OperatingSystem(platformId, new Version(6, 0));
            }

            if (family == OperatingSystemFamily.Windows2008) {
                return new OperatingSystem(PlatformID.WinCE, new Version(6, 0));
            }

            // Windows 7
            if (family == OperatingSystemFamily.Windows7) {
                return new OperatingSystem(platformId, new Version(6, 1));
            }

            if (family == OperatingSystemFamily.Windows2008R2) {
                return new OperatingSystem(PlatformID.WinCE, new Version(6, 1));
            }

            // Windows 8
            if (family == OperatingSystemFamily.Windows8) {
                return new OperatingSystem(platformId, new Version(6, 2));
            }

            if (family == OperatingSystemFamily.Windows2012) {
                return new OperatingSystem(PlatformID.WinCE, new Version(6, 2));
            }

            // Windows 8.1
            if (family == OperatingSystemFamily.Windows81) {
                return new OperatingSystem(platformId, new Version(6, 3));
            }

            if (family == OperatingSystemFamily.Windows2012R2) {
                return new OperatingSystem(PlatformID.WinCE, new Version(6, 3));
            }

            // Windows 10
            if (family == OperatingSystemFamily.Windows10 || family == OperatingSystemFamily.Windows2016 || family == OperatingSystemFamily.Windows2019) {
                return new OperatingSystem(platformId, new Version(10, 0));
            }

            return null;
        }

        /// <summary>
        /// Only major versions 5, 6 and 10 are recognised; anything else yields Unknown. A null
        /// version throws when Major is read. The build number is consulted only for 10.0 with a
        /// product type other than 1. For example, 10.0.17763 with product type 3 gives
        /// Windows2019, and 10.0.14393 gives Windows2016.
        /// </summary>
        public static OperatingSystemFamily ToOperatingSystemFamilyType(Version version, byte productType) {
            // A product type of 1 denotes a workstation edition.
            switch (version.Major) {
                case 5:
                    switch (version.Minor) {
                        case 0:
                            return OperatingSystemFamily.Windows2000;
                        case 1:
                            return OperatingSystemFamily.WindowsXp;
                        case 2:
                            return productType == 1
                                       ? OperatingSystemFamily.Windows2003R2
                                       : OperatingSystemFamily.Windows2003;
                        default:
                            return OperatingSystemFamily.Unknown;
                    }

                case 6:
                    switch (version.Minor) {
                        case 0:
                            return productType == 1
                                       ? OperatingSystemFamily.WindowsVista
                                       : OperatingSystemFamily.Windows2008;
                        case 1:
                            return productType == 1
                                       ? OperatingSystemFamily.Windows7
                                       : OperatingSystemFamily.Windows2008R2;
                        case 2:
                            return productType == 1
                                       ? OperatingSystemFamily.Windows8
                                       : OperatingSystemFamily.Windows2012;
                        case 3:
                            return productType == 1
                                       ? OperatingSystemFamily.Windows81
                                       : OperatingSystemFamily.Windows2012R2;
                        default:
                            return OperatingSystemFamily.Unknown;
                    }

                case 10:
                    switch (version.Minor) {
                        case 0:
                            return productType == 1
                                       ? OperatingSystemFamily.Windows10
                                       : IsWindowsServer2019Build(version.Build)
                                           ? OperatingSystemFamily.Windows2019
                                           : OperatingSystemFamily.Windows2016;
                        default:
                            return OperatingSystemFamily.Unknown;
                    }

                default:
                    return OperatingSystemFamily.Unknown;
            }
        }

        /// <summary>
        /// Resolution order: an exact table match first, then keyword rules on the upper-cased
        /// text. Null or empty input returns Unknown without touching the table.
        /// </summary>
        public static OperatingSystemFamily ToOperatingSystemFamilyType(string name) {
            if (string.IsNullOrEmpty(name)) {
                return OperatingSystemFamily.Unknown;
            }

            // Four forms match: the display name, the display name with spaces removed, the enum
            // name, and the input with spaces removed compared to the enum name. For example,
            // "windows 2012 r2" matches the enum name Windows2012R2. If several entries match, the
            // first in the table's enumeration order wins.
            var result = _converterDictionary
                .Where(
                    x => string.Equals(name, x.Value, StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(name, x.Value.Replace(" ", string.Empty), StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(name, x.Key.ToString(), StringComparison.OrdinalIgnoreCase) ||
                         string.Equals(name.Replace(" ", string.Empty), x.Key.ToString(), StringComparison.OrdinalIgnoreCase))
                .Select(x => x.Key)
                .DefaultIfEmpty(OperatingSystemFamily.Unknown)
                .First();

            if (result != OperatingSystemFamily.Unknown) {
                return result;
            }

            // Upper-casing makes every keyword test case-insensitive. Splitting on single spaces
            // means a version must stand alone as a whole token: "Ubuntu 18.04" has no token equal
            // to "18", so it falls to UbuntuUnknown.
            var name2 = name.ToUpperInvariant();
            var nameSplit = name2.Split(' ').ToList();

            // Windows
            if (IsWindows(name2)) {
                // Windows Server
                if (IsServer(name2)) {
                    // Windows Server 2003
                    if (name2.Contains("2003")) {
                        return IsR2(name2) ? OperatingSystemFamily.Windows2003R2 : OperatingSystemFamily.Windows2003;
                    }

                    // Windows Server 2008
                    if (name2.Contains("2008")) {
                        return IsR2(name2) ? OperatingSystemFamily.Windows2008R2 : OperatingSystemFamily.Windows2008;
                    }

                    // Windows Server 2012
                    if (name2.Contains("2012")) {
                        return IsR2(name2) ? OperatingSystemFamily.Windows2012R2 : OperatingSystemFamily.Windows2012;
                    }

                    // Windows Server 2016
                    if (name2.Contains("2016")) {
                        return OperatingSystemFamily.Windows2016;
                    }

                    // Windows Server 2019
                    if (name2.Contains("2019")) {
                        return OperatingSystemFamily.Windows2019;
                    }
                } else {
                    // Workstation names are checked in this order, and the first keyword found
                    // wins. "2000" and "XP" are substring tests, not token tests.
                    if (name2.Contains("2000")) {
                        return OperatingSystemFamily.Windows2000;
                    }

                    if (name2.Contains("XP")) {
                        return OperatingSystemFamily.WindowsXp;
                    }

                    // Windows Vista
                    if (name2.Contains("VISTA")) {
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
                        return OperatingSystemFamily.Windows81;
                    }

                    // Windows 10
                    if (nameSplit.Any(s => string.Equals(s, "10"))) {
                        return OperatingSystemFamily.Windows10;
                    }
                }
            }
            // Linux - Debian
            else if (IsDebian(name2)) {
                if (nameSplit.Any(s => string.Equals(s, "7"))) {
                    return OperatingSystemFamily.Debian7_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "8"))) {
                    return OperatingSystemFamily.Debian8_0_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "9"))) {
                    return OperatingSystemFamily.Debian9_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "10"))) {
                    return OperatingSystemFamily.Debian10_32Bit;
                }

                return OperatingSystemFamily.DebianUnknown;
            }
            // Linux - Ubuntu
            else if (IsUbuntu(name2)) {
                if (nameSplit.Any(s => string.Equals(s, "12"))) {
                    return OperatingSystemFamily.Ubuntu12_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "13"))) {
                    return OperatingSystemFamily.Ubuntu13_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "14"))) {
                    return OperatingSystemFamily.Ubuntu14_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "15"))) {
                    return OperatingSystemFamily.Ubuntu15_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "16"))) {
                    return OperatingSystemFamily.Ubuntu16_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "17"))) {
                    return OperatingSystemFamily.Ubuntu17_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "18"))) {
                    return OperatingSystemFamily.Ubuntu18_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "19"))) {
                    return OperatingSystemFamily.Ubuntu19_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "20"))) {
                    return OperatingSystemFamily.Ubuntu20_32Bit;
                }

                return OperatingSystemFamily.UbuntuUnknown;
            }
            // Linux - CentOS
            else if (IsCentOs(name2)) {
                if (nameSplit.Any(s => string.Equals(s, "5"))) {
                    return OperatingSystemFamily.CentOs5x;
                }

                if (nameSplit.Any(s => string.Equals(s, "6"))) {
                    return OperatingSystemFamily.CentOs6x;
                }

                // Version 7 of this distribution maps to Centos7_1804, and version 8 maps to
                // CentOs8_1905.
                if (nameSplit.Any(s => string.Equals(s, "7"))) {
                    return OperatingSystemFamily.Centos7_1804;
                }

                if (nameSplit.Any(s => string.Equals(s, "8"))) {
                    return OperatingSystemFamily.CentOs8_1905;
                }

                return OperatingSystemFamily.CentosUnknown;
            }
            // Linux - RedHat
            else if (IsRedHat(name2)) {
                if (nameSplit.Any(s => string.Equals(s, "5"))) {
                    return OperatingSystemFamily.RedHat5_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "6"))) {
                    return OperatingSystemFamily.RedHat6_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "7"))) {
                    return OperatingSystemFamily.RedHat7_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "8"))) {
                    return OperatingSystemFamily.RedHat8_1804;
                }

                return OperatingSystemFamily.RedHatUnknown;
            }
            // Linux - Oracle
            else if (IsOracle(name2)) {
                if (nameSplit.Any(s => string.Equals(s, "5"))) {
                    return OperatingSystemFamily.Oracle5;
                }

                if (nameSplit.Any(s => string.Equals(s, "6"))) {
                    return OperatingSystemFamily.Oracle6;
                }

                if (nameSplit.Any(s => string.Equals(s, "7"))) {
                    return OperatingSystemFamily.Oracle7_1804;
                }

                if (nameSplit.Any(s => string.Equals(s, "8"))) {
                    return OperatingSystemFamily.OracleLinuxServer8_0;
                }

                return OperatingSystemFamily.OracleUnknown;
            }
            // Linux - Scientific
            else if (IsScientific(name2)) {
                if (nameSplit.Any(s => string.Equals(s, "5"))) {
                    return OperatingSystemFamily.Scientific5_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "6"))) {
                    return OperatingSystemFamily.Scientific6_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "7"))) {
                    return OperatingSystemFamily.Scientific7_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "8"))) {
                    return OperatingSystemFamily.Scientific8_32Bit;
                }

                return OperatingSystemFamily.ScientificUnknown;
            }
            // Linux - OpenSUSE
            else if (IsOpenSuse(name2)) {
                if (nameSplit.Any(s => string.Equals(s, "12"))) {
                    return OperatingSystemFamily.OpenSuse12_32Bit;
                }

                if (nameSplit.Any(s => string.Equals(s, "15"))) {
                    return OperatingSystemFamily.OpenSuse15_32Bit;
                }

                return OperatingSystemFamily.OpenSuseUnknown;
            }
            // Linux - SLED
            else if (IsSled(name2)) {
                if (nameSplit.Any(s => string.Equals(s, "11"))) {
                    return OperatingSystemFamily.SledUnknown_11;
                }

                if (nameSplit.Any(s => string.Equals(s, "12"))) {
                    return OperatingSystemFamily.SledUnknown_12;
                }

                if (nameSplit.Any(s => string.Equals(s, "15"))) {
                    return OperatingSystemFamily.SledUnknown_15;
                }

                return OperatingSystemFamily.SledUnknown;
            }
            // Linux - SLES
            else if (IsSles(name2)) {
                if (nameSplit.Any(s => string.Equals(s, "11"))) {
                    return OperatingSystemFamily.SlesPreUadk_11;
                }

                if (nameSplit.Any(s => string.Equals(s, "12"))) {
                    return OperatingSystemFamily.SlesPreUadk_12;
                }

                if (nameSplit.Any(s => string.Equals(s, "15"))) {
                    return OperatingSystemFamily.SlesUnknown_15;
                }

                return OperatingSystemFamily.SlesUnknown;
            }

            // A catch-all for any other name containing LINUX that no distribution keyword
            // claimed.
            if (IsLinux(name2)) {
                return OperatingSystemFamily.LinuxUnknown;
            }

            return OperatingSystemFamily.Unknown;
        }

        /// <summary>
        /// The culture applies only to the localized unknown message. When it is null,
        /// UtilitiesLocalization.Culture is used. Known families always return the table text,
        /// whatever the culture.
        /// </summary>
        public static string ToOperatingSystemFamilyName(OperatingSystemFamily type, System.Globalization.CultureInfo culture = null) {
            if (!_converterDictionary.ContainsKey(type)) {
                return UtilitiesLocalization.ResourceManager.GetString("OperatingSystemFamilyIsUnknown", culture ?? UtilitiesLocalization.Culture);
            }

            return _converterDictionary[type];
        }

        /// <summary>
        /// The threshold is inclusive: build 17623 itself counts as Windows Server 2019.
        /// </summary>
        public static bool IsWindowsServer2019Build(int buildNumber) {
            return buildNumber >= 17623;
        }

        private static bool IsWindows(string nameToUpper) {
            return nameToUpper.Contains("WINDOWS");
        }

        private static bool IsServer(string nameToUpper) {
            return nameToUpper.Contains("SERVER");
        }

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

        private static bool IsOracle(string nameToUpper) {
            // Names containing SOLARIS are excluded even when they contain ORACLE.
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

        private static bool IsSles(string nameToUpper) {
            // This also matches any name containing "SUSE", which is why it is called after the
            // OpenSUSE and SLED checks.
            return nameToUpper.Contains("SLES") || nameToUpper.Contains("SUSE");
        }

        private static bool IsSled(string nameToUpper) {
            return nameToUpper.Contains("SLED");
        }
    }
}
