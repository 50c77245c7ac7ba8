/*
 * Classifies OperatingSystemFamily values into groups such as Windows, Windows Server, Linux
 * distribution lines, systemd and package manager, and maps each value to a localized display
 * text. Each test is an explicit list of enum members, except IsWindows10OrOlder, which compares
 * enum numbers. Broad tests build on narrow ones: IsLinux calls the Debian, openSUSE and CentOS
 * tests, IsCentosBased calls the per-release tests, and GetPackageManager checks IsLinux before
 * choosing Rpm or Deb. A new enum member is therefore classified only where it is added to a list,
 * except in IsVistaOrNewer and IsWindows8OrNewer, which subtract old versions from IsWindows.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Replay.Common.Contracts.Metadata.System
{
    /// <summary>
    /// Helper for OperatingSystemFamily  
    /// </summary>
    public static class OperatingSystemFamilyExtensions
    {
        /// <summary>
        /// Get all operating system description
        /// </summary>
        public static IDictionary<OperatingSystemFamily, string> GetAllDescriptions()
        {
            // Each declared enum value becomes a key mapped to its GetDescription text. If a
            // single member lacks a Display attribute, the whole call throws rather than skipping
            // that member.
            return Enum.GetValues(typeof(OperatingSystemFamily)).Cast<OperatingSystemFamily>()
                   .ToDictionary(osValue => osValue, GetDescription);
        }

        /// <summary>
        /// Get operating system description
        /// </summary>
        public static string GetDescription(this OperatingSystemFamily operatingSystemFamily)
        {
            // Finds the enum field named by the value's ToString, then that field's first
            // DisplayAttribute, whose Name is a resource key rather than display text. An
            // undefined cast number returns its digits from ToString and so matches no field. That
            // case, or a member without the attribute, makes an indexer [0] throw
            // IndexOutOfRangeException.
            var attribute = (DisplayAttribute)operatingSystemFamily.GetType().GetMember(operatingSystemFamily.ToString())[0].GetCustomAttributes(typeof(DisplayAttribute), false)[0];
            // Looks the key up in EnumLocalization for the current UI culture. A key missing from
            // the resources yields null rather than an exception.
            return Contracts.Resources.EnumLocalization.ResourceManager.GetString(attribute.Name);
        }

        /// <summary>
        /// True if is Windows Opearting System
        /// </summary>
        public static bool IsWindows(this OperatingSystemFamily operatingSystemFamily)
        {
            // The unversioned Windows member is listed alongside the versioned ones, so a family
            // known only as Windows counts too. Windows2000 is also included here, though no
            // server test below contains it.
            return operatingSystemFamily == OperatingSystemFamily.Windows2000
                || operatingSystemFamily == OperatingSystemFamily.WindowsXP
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2003
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2003R2
                || operatingSystemFamily == OperatingSystemFamily.WindowsVista
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2008
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2008R2
                || operatingSystemFamily == OperatingSystemFamily.Windows7
                || operatingSystemFamily == OperatingSystemFamily.Windows8
                || operatingSystemFamily == OperatingSystemFamily.Windows81
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2012
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2012R2
                || operatingSystemFamily == OperatingSystemFamily.Windows10
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2016
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2019
                || operatingSystemFamily == OperatingSystemFamily.Windows;
        }

        /// <summary>
        /// Check if is WindowsServer Operating System
        /// </summary>
        public static bool IsWindowsServer(this OperatingSystemFamily operatingSystemFamily)
        {
            // Only server editions from 2003 onward are listed. Windows2000 and the unversioned
            // Windows member return false even though IsWindows accepts them.
            return operatingSystemFamily == OperatingSystemFamily.WindowsServer2003
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2003R2
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2008
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2008R2
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2012
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2012R2
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2016
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2019;
        }

        /// <summary>
        /// True if is Linux Opearting System
        /// </summary>
        public static bool IsLinux(this OperatingSystemFamily operatingSystemFamily)
        {
            // Covers the unversioned Linux member plus every member named in the Debian, openSUSE
            // and CentOS helper tests, versioned releases included. IsBaseLinux, by contrast,
            // lists only unversioned members.
            return operatingSystemFamily == OperatingSystemFamily.Linux
                || IsDebianBased(operatingSystemFamily)
                || IsOpensuseBased(operatingSystemFamily)
                || IsCentosBased(operatingSystemFamily);
        }

        /// <summary>
        /// True if is Base Linux Opearting System
        /// </summary>
        public static bool IsBaseLinux(this OperatingSystemFamily operatingSystemFamily)
        {
            // Lists only unversioned distribution members. LinuxOpensuse is not among them,
            // although IsLinux accepts it through IsOpensuseBased.
            return operatingSystemFamily == OperatingSystemFamily.Linux
                || operatingSystemFamily == OperatingSystemFamily.LinuxCentos
                || operatingSystemFamily == OperatingSystemFamily.LinuxDebian
                || operatingSystemFamily == OperatingSystemFamily.LinuxOracle
                || operatingSystemFamily == OperatingSystemFamily.LinuxRedhat
                || operatingSystemFamily == OperatingSystemFamily.LinuxScientific
                || operatingSystemFamily == OperatingSystemFamily.LinuxSled
                || operatingSystemFamily == OperatingSystemFamily.LinuxSles
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu;
        }

        /// <summary>
        /// True if is CentOS/Redhat/Oracle Opearting System
        /// </summary>
        public static bool IsCentosBased(this OperatingSystemFamily operatingSystemFamily)
        {
            // Combines the unversioned CentOS, Red Hat, Scientific and Oracle members with the
            // four per-release tests. For example, LinuxOracle7 and LinuxScientific5 both return
            // true.
            return operatingSystemFamily == OperatingSystemFamily.LinuxCentos
                || operatingSystemFamily == OperatingSystemFamily.LinuxRedhat
                || IsCentos5Based(operatingSystemFamily)
                || IsCentos6Based(operatingSystemFamily)
                || IsCentos7Based(operatingSystemFamily)
                || IsCentos8Based(operatingSystemFamily)
                || operatingSystemFamily == OperatingSystemFamily.LinuxScientific
                || operatingSystemFamily == OperatingSystemFamily.LinuxOracle;
       }

        /// <summary>
        /// True if is CentOS/Redhat/Oracle/Scientific 5 Opearting System
        /// </summary>
        public static bool IsCentos5Based(this OperatingSystemFamily operatingSystemFamily)
        {
            // Release 5 of the CentOS, Red Hat, Oracle and Scientific lines only; the unversioned
            // members return false.
            return operatingSystemFamily == OperatingSystemFamily.LinuxCentos5
                || operatingSystemFamily == OperatingSystemFamily.LinuxRedhat5
                || operatingSystemFamily == OperatingSystemFamily.LinuxOracle5
                || operatingSystemFamily == OperatingSystemFamily.LinuxScientific5;
        }

        /// <summary>
        /// True if is CentOS/Redhat/Oracle/Scientific 6 Opearting System
        /// </summary>
        public static bool IsCentos6Based(this OperatingSystemFamily operatingSystemFamily)
        {
            return operatingSystemFamily == OperatingSystemFamily.LinuxCentos6
                || operatingSystemFamily == OperatingSystemFamily.LinuxRedhat6
                || operatingSystemFamily == OperatingSystemFamily.LinuxOracle6
                || operatingSystemFamily == OperatingSystemFamily.LinuxScientific6;
        }

        /// <summary>
        /// True if is CentOS/Redhat/Oracle 6 and previous versions Opearting System
        /// </summary>
        public static bool IsCentos6BasedOrOlder(this OperatingSystemFamily operatingSystemFamily)
        {
            // Example: LinuxRedhat5 and LinuxScientific6 return true, while the unversioned
            // LinuxCentos and any release 7 or 8 member return false.
            return IsCentos6Based(operatingSystemFamily) || IsCentos5Based(operatingSystemFamily);
        }

        /// <summary>
        /// True if is CentOS/Redhat/Oracle/Scientific 7 Opearting System
        /// </summary>
        public static bool IsCentos7Based(this OperatingSystemFamily operatingSystemFamily)
        {
            // Release 7 of the CentOS, Red Hat, Oracle and Scientific lines. IsSystemdBased reuses
            // this test, as it does the release 8 test.
            return operatingSystemFamily == OperatingSystemFamily.LinuxCentos7
                || operatingSystemFamily == OperatingSystemFamily.LinuxRedhat7
                || operatingSystemFamily == OperatingSystemFamily.LinuxOracle7
                || operatingSystemFamily == OperatingSystemFamily.LinuxScientific7;
        }

        /// <summary>
        /// True if is CentOS/Redhat/Oracle/Scientific 8 Opearting System
        /// </summary>
        public static bool IsCentos8Based(this OperatingSystemFamily operatingSystemFamily)
        {
            return operatingSystemFamily == OperatingSystemFamily.LinuxCentos8
                || operatingSystemFamily == OperatingSystemFamily.LinuxRedhat8
                || operatingSystemFamily == OperatingSystemFamily.LinuxOracle8
                || operatingSystemFamily == OperatingSystemFamily.LinuxScientific8;
        }

        /// <summary>
        /// True if is Debian/Ubuntu Opearting System
        /// </summary>
        public static bool IsDebianBased(this OperatingSystemFamily operatingSystemFamily)
        {
            // Covers unversioned Ubuntu and Debian plus Ubuntu 12 to 20 and Debian 7 to 10. These
            // are exactly the members that GetPackageManager maps to Deb.
            return operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu
                || operatingSystemFamily == OperatingSystemFamily.LinuxDebian
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu12
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu13
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu14
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu15
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu16
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu17
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu18
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu19
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu20
                || operatingSystemFamily == OperatingSystemFamily.LinuxDebian7
                || operatingSystemFamily == OperatingSystemFamily.LinuxDebian8
                || operatingSystemFamily == OperatingSystemFamily.LinuxDebian9
                || operatingSystemFamily == OperatingSystemFamily.LinuxDebian10;
        }

        /// <summary>
        /// True if is Debian 9/Ubuntu 17or18 Opearting System
        /// </summary>
        public static bool IsDebian9Based(this OperatingSystemFamily operatingSystemFamily)
        {
            // Only three members match: Ubuntu 17, Ubuntu 18 and Debian 9. Unversioned Debian and
            // Ubuntu return false.
            return operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu17 ||
                operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu18 ||
                operatingSystemFamily == OperatingSystemFamily.LinuxDebian9;
        }

        /// <summary>
        /// True if is Ubuntu Opearting System
        /// </summary>
        public static bool IsUbuntu(this OperatingSystemFamily operatingSystemFamily)
        {
            // The same Ubuntu members as in IsDebianBased, without any Debian member.
            return operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu12
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu13
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu14
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu15
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu16
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu17
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu18
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu19
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu20;
        }

        /// <summary>
        /// True if is Opensuse/SUSE Opearting System
        /// </summary>
        public static bool IsOpensuseBased(this OperatingSystemFamily operatingSystemFamily)
        {
            // Groups openSUSE with SLES and SLED. Each appears unversioned and at releases 12 and
            // 15, and SLES and SLED also at release 11. GetPackageManager maps all of these to
            // Rpm.
            return operatingSystemFamily == OperatingSystemFamily.LinuxOpensuse
                || operatingSystemFamily == OperatingSystemFamily.LinuxOpensuse12
                || operatingSystemFamily == OperatingSystemFamily.LinuxOpensuse15
                || operatingSystemFamily == OperatingSystemFamily.LinuxSles
                || operatingSystemFamily == OperatingSystemFamily.LinuxSles11
                || operatingSystemFamily == OperatingSystemFamily.LinuxSles12
                || operatingSystemFamily == OperatingSystemFamily.LinuxSles15
                || operatingSystemFamily == OperatingSystemFamily.LinuxSled
                || operatingSystemFamily == OperatingSystemFamily.LinuxSled11
                || operatingSystemFamily == OperatingSystemFamily.LinuxSled12
                || operatingSystemFamily == OperatingSystemFamily.LinuxSled15;
        }

        /// <summary>
        /// True if is OpenSuse/SLED/SLES version 11 or previous versions Operating System
        /// </summary>
        public static bool IsSles11OrOlder(this OperatingSystemFamily operatingSystemFamily)
        {
            // Unversioned openSUSE, SLES and SLED count as release 11 or older here.
            // LinuxOpensuse12 and LinuxOpensuse15 do not match.
            return operatingSystemFamily == OperatingSystemFamily.LinuxOpensuse
                   || operatingSystemFamily == OperatingSystemFamily.LinuxSles
                   || operatingSystemFamily == OperatingSystemFamily.LinuxSles11
                   || operatingSystemFamily == OperatingSystemFamily.LinuxSled
                   || operatingSystemFamily == OperatingSystemFamily.LinuxSled11;
        }

        /// <summary>
        /// True if is Vista or newer version of Windows Opearting System
        /// </summary>
        public static bool IsVistaOrNewer(this OperatingSystemFamily operatingSystemFamily)
        {
            // Starts from IsWindows and removes the four pre-Vista members. The unversioned
            // Windows member therefore passes, and so would any member later added to IsWindows.
            return operatingSystemFamily.IsWindows()
                && operatingSystemFamily != OperatingSystemFamily.Windows2000
                && operatingSystemFamily != OperatingSystemFamily.WindowsXP
                && operatingSystemFamily != OperatingSystemFamily.WindowsServer2003
                && operatingSystemFamily != OperatingSystemFamily.WindowsServer2003R2;
        }

        /// <summary>
        /// True if is XP/2003 Opearting System
        /// </summary>
        public static bool IsWindowsXPFamily(this OperatingSystemFamily operatingSystemFamily)
        {
            // Windows2000 is not included, although IsVistaOrNewer excludes it together with these
            // three.
            return operatingSystemFamily == OperatingSystemFamily.WindowsXP
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2003
                || operatingSystemFamily == OperatingSystemFamily.WindowsServer2003R2;
        }

        /// <summary>
        /// True if is Windows8 or newer version of Windows Opearting System
        /// </summary>
        public static bool IsWindows8OrNewer(this OperatingSystemFamily operatingSystemFamily)
        {
            // Removes everything up to Windows 7 and Server 2008 R2 from IsWindows. Windows 8,
            // 8.1, Server 2012 and 2012 R2, Windows 10, Server 2016 and 2019, and unversioned
            // Windows pass.
            return operatingSystemFamily.IsWindows()
                && operatingSystemFamily != OperatingSystemFamily.Windows2000
                && operatingSystemFamily != OperatingSystemFamily.WindowsXP
                && operatingSystemFamily != OperatingSystemFamily.WindowsServer2003
                && operatingSystemFamily != OperatingSystemFamily.WindowsServer2003R2
                && operatingSystemFamily != OperatingSystemFamily.WindowsVista
                && operatingSystemFamily != OperatingSystemFamily.WindowsServer2008
                && operatingSystemFamily != OperatingSystemFamily.Windows7
                && operatingSystemFamily != OperatingSystemFamily.WindowsServer2008R2;
        }

        /// <summary>
        /// True if Operating System has systemd
        /// </summary>
        public static bool IsSystemdBased(this OperatingSystemFamily operatingSystemFamily)
        {
            // Release 7 and 8 of the CentOS family count, as do SLES and SLED 12 and 15, Ubuntu 15
            // to 20 and Debian 8 to 10. Unversioned members and older releases, such as Ubuntu 14
            // or Debian 7, return false.
            return operatingSystemFamily.IsCentos7Based()
                || operatingSystemFamily.IsCentos8Based()
                || operatingSystemFamily == OperatingSystemFamily.LinuxSles12
                || operatingSystemFamily == OperatingSystemFamily.LinuxSles15
                || operatingSystemFamily == OperatingSystemFamily.LinuxSled12
                || operatingSystemFamily == OperatingSystemFamily.LinuxSled15
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu15
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu16
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu17
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu18
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu19
                || operatingSystemFamily == OperatingSystemFamily.LinuxUbuntu20
                || operatingSystemFamily == OperatingSystemFamily.LinuxDebian8
                || operatingSystemFamily == OperatingSystemFamily.LinuxDebian9
                || operatingSystemFamily == OperatingSystemFamily.LinuxDebian10;
        }

        /// <summary>
        /// Package manager type
        /// </summary>
        public static PackageManagerType GetPackageManager(this OperatingSystemFamily operatingSystemFamily)
        {
            // Non-Linux values, including every Windows member, return Unknown at this point.
            if (!operatingSystemFamily.IsLinux())
                return PackageManagerType.Unknown;

            // CentOS-family and SUSE-family members use Rpm. The Rpm and Deb member sets do not
            // overlap, so checking Rpm first does not change any result.
            if (operatingSystemFamily.IsCentosBased() || operatingSystemFamily.IsOpensuseBased())
                return PackageManagerType.Rpm;

            if (operatingSystemFamily.IsDebianBased())
                return PackageManagerType.Deb;

            // Linux members outside the three helper groups, such as the unversioned Linux member,
            // fall through to Unknown.
            return PackageManagerType.Unknown;
        }

        /// <summary>
        /// True if is Windows 10 or older version of Windows Operating System
        /// </summary>
        public static bool IsWindows10OrOlder(this OperatingSystemFamily operatingSystemFamily)
        {
            // This compares underlying enum numbers, so the result depends on the declared order
            // of OperatingSystemFamily; it is true for Windows10 and any Windows value declared
            // before it.
            return operatingSystemFamily.IsWindows()
                && operatingSystemFamily <= OperatingSystemFamily.Windows10;
        }
    }
}
