using System.Management;

namespace Replay.Common.Contracts.WmiApi
{
    /// <summary>
    /// Common set of constants, related in some way with WMI invocations
    /// </summary>
    public static class WmiConstants
    {
        /// <summary>
        /// WMI namespace for CIM objects
        /// </summary>
        public const string WmiRoot = @"\root\cimv2";

        /// <summary>
        /// Windows storage classes reside here
        /// </summary>
        public const string WmiStorageRoot = @"\root\Microsoft\Windows\Storage";

        /// <summary>
        /// WMI namespace root for interop classes
        /// </summary>
        public const string WmiInteropRoot = @"\root\Interop";

        /// <summary>
        /// WMI isn't ready until after reboot so we can test adding capability to it for now
        /// WMI namespace root for LSI storage.
        /// </summary>
        public const string WmiLsiRoot = @"\root\lsimr13";

        /// <summary>
        /// WMI namespace for managing GarneNor 5 
        /// </summary>
        public const string WmiGarneNor = @"\root\garnenor";

        /// <summary>
        /// WML namespace for managing GarneNor 5 appliance.
        /// </summary>
        public const string WmiGarneNorApplianceVersion2 = @"\root\dellsrm";

        /// <summary>
        /// WMI namespace for bootcfg tool
        /// </summary>
        public const string WmiWmiRoot = @"root\wmi";

        /// <summary>
        /// WMI namespace for SMB classes. Like most roots here it starts with a backslash, so it
        /// joins directly after a host name to form a scope path.
        /// </summary>
        public const string WmiSmbRoot = @"\root\Microsoft\Windows\Smb";

        /// <summary>
        /// Related to WMI queries, AssociationTable ("GroupComponent" for classes)
        /// </summary>
        public const string GroupComponent = "GroupComponent";

        /// <summary>
        /// Related to WMI queries, AssociationTable ("PartComponent" for classes)
        /// </summary>
        public const string PartComponent = "PartComponent";

        /// <summary>
        /// Auto created WMI property
        /// </summary>
        public const string Path = nameof(Path);

        /// <summary>
        /// Temp folder %TEMP% environment variable resolved in CMD. Notice: no need to wrap in '%, CMD
        /// will understand this properly
        /// </summary>
        public const string TempFolderCmdEnvironmentVariable = "%temp%";
        
        /// <summary>
        /// Temp folder %TEMP% environment variable resolved in PowerShell: no need to wrap in '$('
        /// </summary>
        public const string TempFolderPowerShellEnvironmentVariable = "$env:temp";
    }
}
