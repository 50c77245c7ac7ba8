using System;
using System.CodeDom.Compiler;

namespace Replay.Common.Implementation.Win32Api.NativeTypes
{
    /// <summary>
    /// ACCESS_MASK type
    /// </summary>
    [Flags]
    public enum AccessMask : uint
    {
        /// <summary>
        /// DELETE
        /// </summary>
        Delete = 0x10000,

        /// <summary>
        /// READ_CONTROL
        /// </summary>
        ReadControl = 0x20000,

        /// <summary>
        /// WRITE_DAC
        /// </summary>
        WriteDAC = 0x40000,

        /// <summary>
        /// WRITE_OWNER
        /// </summary>
        WriteOwner = 0x80000,

        /// <summary>
        /// SYNCHRONIZE
        /// </summary>
        Synchronize = 0x100000,

        /// <summary>
        /// STANDARD_RIGHTS_REQUIRED
        /// </summary>
        StandardRightsRequired = 0xf0000,

        /// <summary>
        /// STANDARD_RIGHTS_READ
        /// </summary>
        StandardRightsRead = ReadControl,

        /// <summary>
        /// STANDARD_RIGHTS_WRITE
        /// </summary>
        StandardRightsWrite = ReadControl,

        /// <summary>
        /// STANDARD_RIGHTS_EXECUTE
        /// </summary>
        StandardRightsExecute = ReadControl,

        /// <summary>
        /// STANDARD_RIGHTS_ALL
        /// </summary>
        StandardRightsAll = 0x1F0000,

        /// <summary>
        /// SPECIFIC_RIGHTS_ALL
        /// </summary>
        SpecificRightsAll = 0xFFFF,

        /// <summary>
        /// ACCESS_SYSTEM_SECURITY
        /// </summary>
        AccessSystemSecurity = 0x1000000,

        /// <summary>
        /// MAXIMUM_ALLOWED
        /// </summary>
        MaximumAllowed = 0x02000000,

        /// <summary>
        /// GENERIC_READ
        /// </summary>
        GenericRead = 0x80000000,

        /// <summary>
        /// GENERIC_WRITE
        /// </summary>
        GenericWrite = 0x40000000,

        /// <summary>
        /// GENERIC_EXECUTE
        /// </summary>
        GenericExecute = 0x20000000,

        /// <summary>
        /// GENERIC_ALL
        /// </summary>
        GenericAll = 0x10000000,

        /// <summary>
        /// DESKTOP_READOBJECTS
        /// </summary>
        DesktopReadObjects = 0x00000001,

        /// <summary>
        /// DESKTOP_CREATEWINDOW
        /// </summary>
        DesktopCreateWindow = 0x00000002,

        /// <summary>
        /// DESKTOP_CREATEMENU
        /// </summary>
        DesktopCreateMenu = 0x00000004,

        /// <summary>
        /// DESKTOP_HOOKCONTROL
        /// </summary>
        DesktopHookControl = 0x00000008,

        /// <summary>
        /// DESKTOP_JOURNALRECORD
        /// </summary>
        DesktopJournalRecord = 0x00000010,

        /// <summary>
        /// DESKTOP_JOURNALPLAYBACK
        /// </summary>
        DesktopJournalPlayback = 0x00000020,

        /// <summary>
        /// DESKTOP_ENUMERATE
        /// </summary>
        DesktopEnumerate = 0x00000040,

        /// <summary>
        /// DESKTOP_WRITEOBJECTS
        /// </summary>
        DesktopWriteObjects = 0x00000080,

        /// <summary>
        /// DESKTOP_SWITCHDESKTOP
        /// </summary>
        DesktopSwitchDesktop = 0x00000100,

        /// <summary>
        /// WINSTA_ENUMDESKTOPS
        /// </summary>
        WindowsStationEnumDesktops = 0x00000001,

        /// <summary>
        /// WINSTA_READATTRIBUTES
        /// </summary>
        WindowsStationReadAttributes = 0x00000002,

        /// <summary>
        /// WINSTA_ACCESSCLIPBOARD
        /// </summary>
        WindowsStationAccessClipboard = 0x00000004,

        /// <summary>
        /// WINSTA_CREATEDESKTOP
        /// </summary>
        WindowsStationCreateDesktop = 0x00000008,

        /// <summary>
        /// WINSTA_WRITEATTRIBUTES
        /// </summary>
        WindowsStationWriteAttributes = 0x00000010,

        /// <summary>
        /// WINSTA_ACCESSGLOBALATOMS
        /// </summary>
        WindowsStationAccessGlobalAtoms = 0x00000020,

        /// <summary>
        /// WINSTA_EXITWINDOWS
        /// </summary>
        WindowsStationExitWindows = 0x00000040,

        /// <summary>
        /// WINSTA_ENUMERATE
        /// </summary>
        WindowsStationEnumerate = 0x00000100,

        /// <summary>
        /// WINSTA_READSCREEN
        /// </summary>
        WindowsStationReadScreen = 0x00000200
    }

    /// <summary>
    /// EXTENDED_COMPUTER_NAME_FORMAT
    /// </summary>
    [GeneratedCode("Manually", "N/A")]
    public enum ComputerNameFormat
    {
        /// <summary>
        ///  NetBIOS name of the local system. This is the default name returned by the GetComputerName function. It is limited to MAX_COMPUTERNAME_LENGTH + 1 characters, and might contain characters that are not allowed in DNS names.
        /// </summary>
        ComputerNameNetBIOS,

        /// <summary>
        /// The DNS host name of the local system. This name might be the result of resolving the local host name if the local host name is not already a DNS name.
        /// On a cluster, this value changes as the cluster moves between nodes.
        /// </summary>
        ComputerNameDnsHostname,

        /// <summary>
        /// The primary DNS domain name of the local system.
        /// </summary>
        ComputerNameDnsDomain,

        /// <summary>
        /// The fully qualified DNS name that uniquely identifies the local system. This name is a combination of the DNS host name and the DNS domain name, using the form HostName.DomainName. For example, if the DNS host name is "corp" and the DNS domain name is "example.microsoft.com", the fully qualified DNS name is "corp.example.microsoft.com". Note that the fully-qualified DNS name is not limited to MAX_PATH characters.
        /// </summary>
        ComputerNameDnsFullyQualified,

        /// <summary>
        /// NetBIOS name of the local system as defined for NetBIOS at startup. At startup, the local NetBIOS name is set to the value of ComputerNameNetBIOS. It can be changed subsequently, which would cause the new value to be returned.
        /// </summary>
        ComputerNamePhysicalNetBIOS,

        /// <summary>
        /// The DNS host name of the local system as defined for DNS at startup. At startup, the DNS host name is set to the value of ComputerNameDnsHostname.
        /// On a cluster, this value always returns the local node's host name.
        /// </summary>
        ComputerNamePhysicalDnsHostname,

        /// <summary>
        /// The primary DNS domain name for the local system as defined for DNS at startup. At startup, the DNS domain name is set to the value of ComputerNameDnsDomain.
        /// </summary>
        ComputerNamePhysicalDnsDomain,

        /// <summary>
        /// The fully qualified DNS name of the local system as defined for DNS at startup. At startup, the fully qualified DNS name is set to the value of ComputerNameDnsFullyQualified.
        /// </summary>
        ComputerNamePhysicalDnsFullyQualified,

        /// <summary>
        /// Not used, but must be same value as ComputerNamePhysicalDnsFullyQualified
        /// </summary>
        ComputerNameMax
    }
}
