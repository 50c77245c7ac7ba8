using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.WmiApi.Environment
{
    /// <summary>
    /// Names of WMI namespaces, classes, methods, properties and parameters shared by the WMI
    /// environment implementation. These strings are matched against WMI schema names, so a
    /// spelling change breaks the queries that use them rather than failing at compile time.
    /// </summary>
    public static class WmiEnvironmentConstants
    {
        /// <summary>
        /// Name of the environment variable read through the environment lookup, not a file system
        /// path.
        /// </summary>
        public const string TempPath = "TEMP";
        /// <summary>
        /// Registry key under HKLM that lists installed products by ProductCode subkey; the
        /// trailing backslash lets a subkey name be appended directly.
        /// </summary>
        public const string RegistryUninstallPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
        /// <summary>
        /// The 32-bit view of the uninstall key on 64-bit Windows; both keys have to be searched to
        /// see products of both bitnesses.
        /// </summary>
        public const string RegistryUninstallPath64 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\";
        /// <summary>
        /// StdRegProv lives in this namespace, so registry reads through WMI connect here rather
        /// than to root\cimv2.
        /// </summary>
        public const string WmiDefaultRoot = @"\root\DEFAULT";
        /// <summary>
        /// Deduplication classes such as MSFT_DedupVolume and MSFT_DedupJob exist only in this
        /// namespace and only where the deduplication feature is installed.
        /// </summary>
        public const string WmiDeduplicationRoot = @"\root\Microsoft\Windows\Deduplication";
        // WMI provider classes.
        public const string RegistryStdRegProvider = "StdRegProv";
        // WMI data classes.
        public const string Win32OperatingSystem = "Win32_OperatingSystem";
        /// <summary>
        /// Holds both user and system environment variables; the SystemVariable property tells them
        /// apart.
        /// </summary>
        public const string Win32Environment = "Win32_Environment";
        /// <summary>
        /// Available only on Windows Server, which is why role checks apply to server machines
        /// only.
        /// </summary>
        public const string Win32ServerFeature = "Win32_ServerFeature";
        /// <summary>
        /// Client-side counterpart of the server feature class; its InstallState is compared with
        /// Win32FeatureInstallStateEnabled.
        /// </summary>
        public const string Win32OptionalFeature = "Win32_OptionalFeature";
        /// <summary>
        /// Used to check whether a local or domain group exists by name.
        /// </summary>
        public const string Win32Group = "Win32_Group";
        /// <summary>
        /// DeviceID of this class is a drive letter with colon, such as "C:", which is what disk
        /// name parameters refer to.
        /// </summary>
        public const string Win32LogicalDisk = "Win32_LogicalDisk";
        /// <summary>
        /// Physical disks; the source of the disk drive identifiers returned by the environment
        /// lookup.
        /// </summary>
        public const string Win32DiskDrive = "Win32_DiskDrive";
        /// <summary>
        /// Partitions on physical disks, associated with Win32_DiskDrive.
        /// </summary>
        public const string Win32DiskPartition = "Win32_DiskPartition";
        /// <summary>
        /// WMI writes this class name as Win32_CDROMDrive, with upper-case CDROM; the constant
        /// keeps that spelling.
        /// </summary>
        public const string Win32CDRomDrive = "Win32_CDROMDrive";
        /// <summary>
        /// Queried for SCSI storage controllers; the PNPDeviceID of each instance identifies the
        /// device.
        /// </summary>
        public const string Win32ScsiController = "Win32_SCSIController";
        /// <summary>
        /// Queried for IDE storage controllers, in the same way as the SCSI class.
        /// </summary>
        public const string Win32IdeController = "Win32_IDEController";
        /// <summary>
        /// Network adapters on the machine.
        /// </summary>
        public const string Win32NetworkAdapter = "Win32_NetworkAdapter";
        /// <summary>
        /// Display adapters on the machine.
        /// </summary>
        public const string Win32VideoController = "Win32_VideoController";
        /// <summary>
        /// Source of Manufacturer, Model, TotalPhysicalMemory and DNSHostName, including the values
        /// used to detect the virtual machine type.
        /// </summary>
        public const string Win32ComputerSystem = "Win32_ComputerSystem";
        /// <summary>
        /// Kernel and file system drivers; its Name is compared case-insensitively when checking
        /// whether a driver is installed.
        /// </summary>
        public const string Win32SystemDriver = "Win32_SystemDriver";
        /// <summary>
        /// Per-volume disk quota settings, read with the Quota* property names below.
        /// </summary>
        public const string Win32QuotaSetting = "Win32_QuotaSetting";
        /// <summary>
        /// Unlike Win32_LogicalDisk this also lists volumes without a drive letter.
        /// </summary>
        public const string Win32Volume = "Win32_Volume";
        /// <summary>
        /// The C# name drops "NT", but the WMI class is Win32_NTDomain.
        /// </summary>
        public const string Win32Domain = "Win32_NTDomain";
        /// <summary>
        /// Associates volumes with the directories they are mounted on.
        /// </summary>
        public const string Win32MountPoint = "Win32_MountPoint";
        /// <summary>
        /// Directory objects; used together with mount points.
        /// </summary>
        public const string Win32Directory = "Win32_Directory";
        /// <summary>
        /// One instance per memory module, so sizes must be summed across instances to get a total.
        /// </summary>
        public const string Win32PhysicalMemory = "Win32_PhysicalMemory";
        /// <summary>
        /// One instance per socket; NumberOfCores is per instance, so totals need a sum across
        /// sockets.
        /// </summary>
        public const string Win32Processor = "Win32_Processor";
        /// <summary>
        /// Page file instances; their names carry full paths that callers reduce to file names.
        /// </summary>
        public const string Win32PageFileUsage = "Win32_PageFileUsage";
        /// <summary>
        /// BIOS information, read for SerialNumber.
        /// </summary>
        public const string Win32Bios = "Win32_Bios";
        /// <summary>
        /// Storage Spaces classes live in root\Microsoft\Windows\Storage, not in root\cimv2; the
        /// namespace is not part of these names.
        /// </summary>
        public const string MsftStoragePool = "MSFT_StoragePool";
        public const string MsftStorageNode = "MSFT_StorageNode";
        public const string MsftVirtualDisk = "MSFT_VirtualDisk";
        /// <summary>
        /// Association class; the StorageNode and StoragePool references below are its endpoint
        /// property names.
        /// </summary>
        public const string MsftStorageNodeToStoragePool = "MSFT_StorageNodeToStoragePool";
        /// <summary>
        /// Association class linking pools and virtual disks through the StoragePool and
        /// VirtualDisk references.
        /// </summary>
        public const string MsftStoragePoolToVirtualDisk = "MSFT_StoragePoolToVirtualDisk";
        /// <summary>
        /// Association class linking a virtual disk to the MSFT_Disk it surfaces as.
        /// </summary>
        public const string MsftVirtualDiskToDisk = "MSFT_VirtualDiskToDisk";
        /// <summary>
        /// Its Number property matches the physical disk number used elsewhere.
        /// </summary>
        public const string MsftDisk = "MSFT_Disk";
        /// <summary>
        /// SMB shares as exposed by the storage management provider.
        /// </summary>
        public const string MsftShare = "MSFT_SmbShare";
        /// <summary>
        /// Enumerating this class makes Windows Installer check installed packages, which is slow
        /// and may start repairs; the registry-based lookups avoid it.
        /// </summary>
        public const string Win32Product = "Win32_Product";
        /// <summary>
        /// A method name of Win32_OperatingSystem, not a class; it takes ShutdownOption values as
        /// flags.
        /// </summary>
        public const string Win32Shutdown = "Win32Shutdown";
        // WMI methods which are used in Registry class (StdRegProv).
        public const string RegistryGetStringValue = "GetStringValue";
        /// <summary>
        /// DWORD values are unsigned 32-bit, which is why the integer registry getter returns
        /// uint?.
        /// </summary>
        public const string RegistryGetIntValue = "GetDWORDValue";
        /// <summary>
        /// Returns the names of subkeys only; values need EnumValues or a Get call.
        /// </summary>
        public const string RegistryEnumKey = "EnumKey";
        /// <summary>
        /// Returns value names and their types for one key.
        /// </summary>
        public const string RegistryEnumValues = "EnumValues";
        // WMI properties names which are used for GET requests.
        public const string Win32ProductProductId = "ProductID";
        /// <summary>
        /// Win32_Product exposes the ProductCode GUID under this name; it is not the same as
        /// ProductID.
        /// </summary>
        public const string Win32ProductIdentifyingNumber = "IdentifyingNumber";
        /// <summary>
        /// Win32_Environment is keyed on Name plus UserName; Name alone can match both a user and a
        /// system variable.
        /// </summary>
        public const string Win32EnvironmentName = "Name";
        /// <summary>
        /// Boolean that is true for machine-wide variables; filtering on it separates them from the
        /// current user's variables.
        /// </summary>
        public const string Win32EnvironmentSystemVariable = "SystemVariable";
        /// <summary>
        /// Full marketing name of the operating system.
        /// </summary>
        public const string Win32OperatingSystemCaption = "Caption";
        /// <summary>
        /// Windows directory path, including its drive.
        /// </summary>
        public const string Win32OperatingSystemWindowsDirectory = "WindowsDirectory";
        /// <summary>
        /// Version string such as "10.0.17763"; compare its numeric parts, not the whole string.
        /// </summary>
        public const string Win32OperatingSystemVersion = "Version";
        /// <summary>
        /// Drive letter with colon, such as "C:".
        /// </summary>
        public const string Win32OperatingSystemDrive = "SystemDrive";
        /// <summary>
        /// Zero when no service pack is installed.
        /// </summary>
        public const string Win32ServicePackMajorVersion = "ServicePackMajorVersion";
        /// <summary>
        /// Win32_OperatingSystem reports 1 for a workstation, 2 for a domain controller and 3 for a
        /// server.
        /// </summary>
        public const string Win32ProductType = "ProductType";
        /// <summary>
        /// SKU number that tells editions apart within one version.
        /// </summary>
        public const string Win32OperatingSystemSku = "OperatingSystemSKU";
        // Hyperv specific constant fields
        public const string Win32ComputerSystemManufacturer = "Manufacturer";
        /// <summary>
        /// Compared with the product strings below to detect the hypervisor.
        /// </summary>
        public const string Win32ComputerSystemModel = "Model";
        /// <summary>
        /// In bytes; this can be smaller than the sum of the memory modules because firmware
        /// reserves some memory.
        /// </summary>
        public const string Win32ComputerSystemTotalPhysicalMemory = "TotalPhysicalMemory";
        /// <summary>
        /// Matched as a substring of the system model or product strings, not by equality.
        /// </summary>
        public const string XenServerProductSeries = "HVM dom";
        /// <summary>
        /// Matched within the manufacturer or model strings.
        /// </summary>
        public const string VMWareProductSeries = "VMware";
        /// <summary>
        /// Hyper-V guests report this model string; physical machines from other vendors can report
        /// it too.
        /// </summary>
        public const string HyperVProduct = "Virtual Machine";
        /// <summary>
        /// Model string reported by VirtualBox guests.
        /// </summary>
        public const string VirtualBoxProduct = "VirtualBox";
        /// <summary>
        /// Generic placeholder that some firmware reports on physical boards; it helps tell
        /// physical machines from virtual ones.
        /// </summary>
        public const string WindowsProduct = "System Product Name";
        // WMI properties names which are used for EnumKey and EnumValues requests.
        public const string DeviceId = "DeviceID";
        /// <summary>
        /// Same property name as Win32OperatingSystemCaption; the constants are kept apart per
        /// class.
        /// </summary>
        public const string ProductCaption = "Caption";
        /// <summary>
        /// Description property shared by several classes.
        /// </summary>
        public const string Description = "Description";
        /// <summary>
        /// Same value as Win32ProductIdentifyingNumber, kept under a separate name for registry and
        /// generic use.
        /// </summary>
        public const string IdentifyingNumber = "IdentifyingNumber";
        /// <summary>
        /// Directory the product was installed to; may be empty for many MSI packages.
        /// </summary>
        public const string InstallLocation = "InstallLocation";
        /// <summary>
        /// Source directory of the installation.
        /// </summary>
        public const string InstallSource = "InstallSource";
        /// <summary>
        /// Name property shared by many classes.
        /// </summary>
        public const string Name = "Name";
        /// <summary>
        /// File name of the MSI package used for the installation.
        /// </summary>
        public const string PackageName = "PackageName";
        /// <summary>
        /// Name of the product vendor.
        /// </summary>
        public const string Vendor = "Vendor";
        /// <summary>
        /// Product version as a string.
        /// </summary>
        public const string Version = "Version";
        /// <summary>
        /// Path of the cached copy of the MSI package on the local machine.
        /// </summary>
        public const string LocalPackage = "LocalPackage";
        /// <summary>
        /// Boolean state flag used where a class exposes Enabled.
        /// </summary>
        public const string Enabled = "Enabled";
        /// <summary>
        /// Serial number property, read from Win32_Bios.
        /// </summary>
        public const string SerialNumber = "SerialNumber";
        /// <summary>
        /// Only the host name, without the domain part.
        /// </summary>
        public const string DnsHostName = "DNSHostName";
        // WMI method parameters for GET requests.
        public const string RegistrySubkeyName = "sSubKeyName";
        /// <summary>
        /// Name of the registry value to read; an empty name reads the key's default value.
        /// </summary>
        public const string RegistryValueName = "sValueName";
        /// <summary>
        /// Output parameter of GetStringValue; GetDWORDValue returns its result as uValue instead,
        /// so this name does not fit it.
        /// </summary>
        public const string RegistryValue = "sValue";
        // Optional feature properties.
        public const string Win32FeatureIdProperty = "ID";
        /// <summary>
        /// Name property of the optional feature classes.
        /// </summary>
        public const string Win32FeatureNameProperty = "Name";
        /// <summary>
        /// Win32_OptionalFeature reports 1 for enabled, 2 for disabled, 3 for absent and 4 for
        /// unknown.
        /// </summary>
        public const string Win32FeatureInstallStateProperty = "InstallState";
        /// <summary>
        /// The only InstallState value treated as enabled; any other state counts as not enabled.
        /// </summary>
        public const uint Win32FeatureInstallStateEnabled = 1;
        // WMI property names which are used in GetOSInfo and GetValue methods.
        public const string SYSTEMROOT = "SYSTEMROOT";
        /// <summary>
        /// System drive environment variable, such as "C:".
        /// </summary>
        public const string SYSTEMDRIVE = "SYSTEMDRIVE";
        /// <summary>
        /// File system name of a volume, such as "NTFS"; null when the volume is unformatted.
        /// </summary>
        public const string FileSystem = "FileSystem";
        /// <summary>
        /// Win32_LogicalDisk reports 3 for a local disk, 2 for removable media, 4 for a network
        /// drive and 5 for a CD.
        /// </summary>
        public const string DriveType = "DriveType";
        /// <summary>
        /// Media type property of disk classes.
        /// </summary>
        public const string MediaType = "MediaType";
        /// <summary>
        /// String form of the service type, mapped to the ServiceType enum by its Description text.
        /// </summary>
        public const string ServiceType = "ServiceType";
        /// <summary>
        /// Service binary path, possibly quoted and followed by arguments.
        /// </summary>
        public const string PathName = "PathName";
        /// <summary>
        /// Display name shown for a service.
        /// </summary>
        public const string DisplayName = "DisplayName";
        /// <summary>
        /// Boolean that is true while the service is running.
        /// </summary>
        public const string Started = "Started";
        /// <summary>
        /// Account the service runs under.
        /// </summary>
        public const string StartName = "StartName";
        /// <summary>
        /// Text state such as "Running" or "Stopped"; compare it as a string.
        /// </summary>
        public const string State = "State";
        /// <summary>
        /// Text values such as "Auto" or "Manual"; they correspond to the StartMode enum names.
        /// </summary>
        public const string StartMode = "StartMode";
        /// <summary>
        /// Whether the service accepts a pause request.
        /// </summary>
        public const string AcceptPause = "AcceptPause";
        /// <summary>
        /// Whether the service accepts a stop request.
        /// </summary>
        public const string AcceptStop = "AcceptStop";
        /// <summary>
        /// How Windows reacts if the service fails to start.
        /// </summary>
        public const string ErrorControl = "ErrorControl";
        /// <summary>
        /// Win32 exit code of the service; 1066 means a service-specific code applies.
        /// </summary>
        public const string ExitCode = "ExitCode";
        /// <summary>
        /// In bytes, as a ulong; null for drives without media.
        /// </summary>
        public const string FreeSpace = "FreeSpace";
        /// <summary>
        /// Total volume size in bytes.
        /// </summary>
        public const string Capacity = "Capacity";
        // Processor properties.
        public const string ProcessorCoresNumber = "NumberOfCores";
        
        // Dedup class/object/properties definition.
        public const string DedupVolume = "MSFT_DedupVolume";
        /// <summary>
        /// Lists only jobs that are queued or running; an empty result means no deduplication
        /// activity.
        /// </summary>
        public const string DedupJob = "MSFT_DedupJob";
        /// <summary>
        /// Volume identifier in the \\?\Volume{...}\ form.
        /// </summary>
        public const string VolumeId = "VolumeId";
        /// <summary>
        /// Volume path property of the deduplication classes.
        /// </summary>
        public const string Volume = "Volume";
        /// <summary>
        /// Time the deduplication job started.
        /// </summary>
        public const string StartTime = "StartTime";
        /// <summary>
        /// Process ID of the deduplication job.
        /// </summary>
        public const string ProcessId = "ProcessId";
        /// <summary>
        /// Kind of deduplication job.
        /// </summary>
        public const string Type = "Type";
        /// <summary>
        /// Whether the job was scheduled or started manually.
        /// </summary>
        public const string ScheduleType = "ScheduleType";
        /// <summary>
        /// Whether the job pauses when the system is busy.
        /// </summary>
        public const string StopWhenSystemBusy = "StopWhenSystemBusy";
        /// <summary>
        /// Priority of the deduplication job.
        /// </summary>
        public const string Priority = "Priority";
        /// <summary>
        /// Memory property of the deduplication job.
        /// </summary>
        public const string Memory = "Memory";
        /// <summary>
        /// Percent complete, from 0 to 100.
        /// </summary>
        public const string Progress = "Progress";
        /// <summary>
        /// Full flag of the deduplication job.
        /// </summary>
        public const string Full = "Full";
        /// <summary>
        /// Read-only flag of the deduplication job.
        /// </summary>
        public const string ReadOnly = "ReadOnly";
        /// <summary>
        /// Job identifier used to find one deduplication job.
        /// </summary>
        public const string DeduplicationJobId = "Id";

        // Quota class/object/properties definition.
        public const string QuotaCaption = "Caption";
        /// <summary>
        /// Limits are in bytes; a value of ulong.MaxValue is commonly shown as no limit.
        /// </summary>
        public const string QuotaDefaultLimit = "DefaultLimit";
        /// <summary>
        /// Default warning limit in bytes.
        /// </summary>
        public const string QuotaDefaultWarningLimit = "DefaultWarningLimit";
        /// <summary>
        /// Description of the quota setting.
        /// </summary>
        public const string QuotaDescription = "Description";
        /// <summary>
        /// Whether an event is logged when a user exceeds the limit.
        /// </summary>
        public const string QuotaExceededNotification = "ExceededNotification";
        /// <summary>
        /// Identifier of the quota setting.
        /// </summary>
        public const string QuotaSettingId = "SettingId";
        /// <summary>
        /// Win32_QuotaSetting reports 0 for disabled, 1 for tracked and 2 for enforced.
        /// </summary>
        public const string QuotaState = "State";
        /// <summary>
        /// Volume the quota setting applies to.
        /// </summary>
        public const string QuotaVolumePath = "VolumePath";
        /// <summary>
        /// Whether an event is logged when a user passes the warning level.
        /// </summary>
        public const string QuotaWarningExceededNotification = "WarningExceededNotification";

        // Storage pools and virtual disks.

        // Storage object properties.
        public const string StorageObjectObjectId = "ObjectId";
        /// <summary>
        /// ObjectId identifies an object within one session and can change across reboots; UniqueId
        /// stays stable.
        /// </summary>
        public const string StorageObjectUniqueId = "UniqueId";

        // Storage pool properties.
        public const string StoragePoolFriendlyName = "FriendlyName";
        /// <summary>
        /// Read-only for pools; the user-visible label is FriendlyName.
        /// </summary>
        public const string StoragePoolName = "Name";
        /// <summary>
        /// Numeric code of what the pool is used for.
        /// </summary>
        public const string StoragePoolUsage = "Usage";
        /// <summary>
        /// Text used when Usage has the "Other" value.
        /// </summary>
        public const string StoragePoolOtherUsageDescription = "OtherUsageDescription";
        /// <summary>
        /// The primordial pool holds unallocated physical disks; virtual disks are never created on
        /// it, so callers normally exclude it.
        /// </summary>
        public const string StoragePoolIsPrimordial = "IsPrimordial";
        /// <summary>
        /// Numeric health status of the pool.
        /// </summary>
        public const string StoragePoolHealthStatus = "HealthStatus";
        /// <summary>
        /// An array, because a pool can report more than one status at once.
        /// </summary>
        public const string StoragePoolOperationalStatus = "OperationalStatus";
        /// <summary>
        /// Text used when an operational status is "Other".
        /// </summary>
        public const string StoragePoolOtherOperationalStatusDescription = "OtherOperationalStatusDescription";
        /// <summary>
        /// In bytes.
        /// </summary>
        public const string StoragePoolSize = "Size";
        /// <summary>
        /// In bytes; free space is Size minus AllocatedSize.
        /// </summary>
        public const string StoragePoolAllocatedSize = "AllocatedSize";
        /// <summary>
        /// Logical sector size in bytes.
        /// </summary>
        public const string StoragePoolLogicalSectorSize = "LogicalSectorSize";
        /// <summary>
        /// Physical sector size in bytes.
        /// </summary>
        public const string StoragePoolPhysicalSectorSize = "PhysicalSectorSize";
        /// <summary>
        /// Default provisioning type for new virtual disks in the pool.
        /// </summary>
        public const string StoragePoolProvisioningTypeDefault = "ProvisioningTypeDefault";
        /// <summary>
        /// An array of the provisioning types the pool supports.
        /// </summary>
        public const string StoragePoolSupportedProvisioningTypes = "SupportedProvisioningTypes";
        /// <summary>
        /// Name of a resiliency setting, such as "Mirror".
        /// </summary>
        public const string StoragePoolResiliencySettingNameDefault = "ResiliencySettingNameDefault";
        /// <summary>
        /// Whether the pool is read-only.
        /// </summary>
        public const string StoragePoolIsReadOnly = "IsReadOnly";
        /// <summary>
        /// Numeric reason the pool is read-only.
        /// </summary>
        public const string StoragePoolReadOnlyReason = "ReadOnlyReason";
        /// <summary>
        /// Whether the pool belongs to a cluster.
        /// </summary>
        public const string StoragePoolIsClustered = "IsClustered";
        /// <summary>
        /// Whether the pool supports deduplication.
        /// </summary>
        public const string StoragePoolSupportsDeduplication = "SupportsDeduplication";
        /// <summary>
        /// An array of percentages at which thin-provisioning alerts are raised.
        /// </summary>
        public const string StoragePoolThinProvisioningAlertThresholds = "ThinProvisioningAlertThresholds";
        /// <summary>
        /// Whether freed space is zeroed.
        /// </summary>
        public const string StoragePoolClearOnDeallocate = "ClearOnDeallocate";
        /// <summary>
        /// Whether the pool is protected against power loss.
        /// </summary>
        public const string StoragePoolIsPowerProtected = "IsPowerProtected";
        /// <summary>
        /// Default enclosure awareness for new virtual disks.
        /// </summary>
        public const string StoragePoolEnclosureAwareDefault = "EnclosureAwareDefault";
        /// <summary>
        /// Policy for retiring physical disks that have gone missing.
        /// </summary>
        public const string StoragePoolRetireMissingPhysicalDisks = "RetireMissingPhysicalDisks";

        // Storage node properties.
        public const string StorageNodeNameFormat = "NameFormat";
        /// <summary>
        /// Cluster node name; it appears alongside NameFormat.
        /// </summary>
        public const string StorageNodeName = "Name";
        /// <summary>
        /// Operational status of the storage node.
        /// </summary>
        public const string StorageNodeOperationalStatus = "OperationalStatus";

        // Virtual disk properties.
        public const string VirtualDiskAccess = "Access";
        /// <summary>
        /// In bytes.
        /// </summary>
        public const string VirtualDiskAllocatedSize = "AllocatedSize";
        /// <summary>
        /// Numeric reason a virtual disk is detached; it matters only when the disk is detached.
        /// </summary>
        public const string VirtualDiskDetachedReason = "DetachedReason";
        /// <summary>
        /// In bytes; with mirroring or parity this is larger than Size.
        /// </summary>
        public const string VirtualDiskFootprintOnPool = "FootprintOnPool";
        /// <summary>
        /// User-visible name of the virtual disk.
        /// </summary>
        public const string VirtualDiskFriendlyName = "FriendlyName";
        /// <summary>
        /// Numeric health status of the virtual disk.
        /// </summary>
        public const string VirtualDiskHealthStatus = "HealthStatus";
        /// <summary>
        /// Stripe size in bytes per column.
        /// </summary>
        public const string VirtualDiskInterleave = "Interleave";
        /// <summary>
        /// Whether deduplication is enabled on the virtual disk.
        /// </summary>
        public const string VirtualDiskIsDeduplicationEnabled = "IsDeduplicationEnabled";
        /// <summary>
        /// Whether copies are kept in separate enclosures.
        /// </summary>
        public const string VirtualDiskIsEnclosureAware = "IsEnclosureAware";
        /// <summary>
        /// When true the virtual disk does not attach automatically at boot; a restore must
        /// reattach it.
        /// </summary>
        public const string VirtualDiskIsManualAttach = "IsManualAttach";
        /// <summary>
        /// Whether the virtual disk is a snapshot.
        /// </summary>
        public const string VirtualDiskIsSnapshot = "IsSnapshot";
        /// <summary>
        /// Logical sector size in bytes.
        /// </summary>
        public const string VirtualDiskLogicalSectorSize = "LogicalSectorSize";
        /// <summary>
        /// Name of the virtual disk.
        /// </summary>
        public const string VirtualDiskName = "Name";
        /// <summary>
        /// Format of the Name value.
        /// </summary>
        public const string VirtualDiskNameFormat = "NameFormat";
        /// <summary>
        /// Data copies available right now; fewer than NumberOfDataCopies means the disk is
        /// degraded.
        /// </summary>
        public const string VirtualDiskNumberOfAvailableCopies = "NumberOfAvailableCopies";
        /// <summary>
        /// Number of columns the data is striped across.
        /// </summary>
        public const string VirtualDiskNumberOfColumns = "NumberOfColumns";
        /// <summary>
        /// Number of data copies the virtual disk keeps.
        /// </summary>
        public const string VirtualDiskNumberOfDataCopies = "NumberOfDataCopies";
        /// <summary>
        /// Operational status of the virtual disk.
        /// </summary>
        public const string VirtualDiskOperationalStatus = "OperationalStatus";
        /// <summary>
        /// Layout of parity for parity disks.
        /// </summary>
        public const string VirtualDiskParityLayout = "ParityLayout";
        /// <summary>
        /// Number of physical disk failures tolerated.
        /// </summary>
        public const string VirtualDiskPhysicalDiskRedundancy = "PhysicalDiskRedundancy";
        /// <summary>
        /// Physical sector size in bytes.
        /// </summary>
        public const string VirtualDiskPhysicalSectorSize = "PhysicalSectorSize";
        /// <summary>
        /// Fixed or thin provisioning.
        /// </summary>
        public const string VirtualDiskProvisioningType = "ProvisioningType";
        /// <summary>
        /// Whether a single point of failure is to be avoided.
        /// </summary>
        public const string VirtualDiskRequestNoSinglePointOfFailure = "RequestNoSinglePointOfFailure";
        /// <summary>
        /// In bytes.
        /// </summary>
        public const string VirtualDiskSize = "Size";
        /// <summary>
        /// Format of the UniqueId value.
        /// </summary>
        public const string VirtualDiskUniqueIdFormat = "UniqueIdFormat";
        /// <summary>
        /// Numeric code of what the virtual disk is used for.
        /// </summary>
        public const string VirtualDiskUsage = "Usage";
        /// <summary>
        /// In bytes.
        /// </summary>
        public const string VirtualDiskWriteCacheSize = "WriteCacheSize";

        // Associative classes.
        public const string StorageNodeToStoragePoolNode = "StorageNode";
        /// <summary>
        /// Reference to the pool end of the node-to-pool association.
        /// </summary>
        public const string StorageNodeToStoragePoolPool = "StoragePool";
        /// <summary>
        /// Reference to the virtual disk end of the pool-to-disk association.
        /// </summary>
        public const string StoragePoolToVirtualDiskDisk = "VirtualDisk";
        /// <summary>
        /// Same name as StorageNodeToStoragePoolPool but read from a different association class.
        /// </summary>
        public const string StoragePoolToVirtualDiskPool = "StoragePool";
        /// <summary>
        /// Reference to the virtual disk end of the disk association.
        /// </summary>
        public const string VirtualDiskToDiskVirtualDisk = "VirtualDisk";
        /// <summary>
        /// Reference to the disk end of the disk association.
        /// </summary>
        public const string VirtualDiskToDiskDisk = "Disk";

        // Msft_Disk properties.
        public const string DiskNumber = "Number";

        // System Driver Win32_SystemDriver properties. 
        public const string Scsi = "SCSI";
        /// <summary>
        /// Substrings that pick SCSI or IDE controllers out of the driver and device names.
        /// </summary>
        public const string Ide = "IDE";
        /// <summary>
        /// Name of the driver.
        /// </summary>
        public const string DriverName = "DriverName";
        /// <summary>
        /// Plug and Play device ID; PCI devices begin with "PCI\", which the controller lookups
        /// rely on.
        /// </summary>
        public const string PnpDeviceId = "PNPDeviceID";
    }

    /// <summary>
    /// Return codes, with Windows Installer meanings, used as results of install runs.
    /// </summary>
    public enum InstallErrorCode
    {
        /// <summary>
        /// Keys into EnumLocalization; renaming a key without updating the resources loses the
        /// localized text.
        /// </summary>
        [Display(Name = "InstallErrorCode_Success", ResourceType = typeof(EnumLocalization))]
        Success = 0,

        /// <summary>
        /// Windows Installer code returned when the MSI file is not found.
        /// </summary>
        [Display(Name = "InstallErrorCode_MsiNotFound", ResourceType = typeof(EnumLocalization))]
        MsiNotFound = 2,

        /// <summary>
        /// Returned when the installer path is not found.
        /// </summary>
        [Display(Name = "InstallErrorCode_NotFoundInstallerPath", ResourceType = typeof(EnumLocalization))]
        NotFoundInstallerPath = 3,

        /// <summary>
        /// Returned when the MSI is not compatible with the operating system.
        /// </summary>
        [Display(Name = "InstallErrorCode_IncompatibleOperationSystemForMsi", ResourceType = typeof(EnumLocalization))]
        IncompatibleOperationSystemForMsi = 1259,

        /// <summary>
        /// Returned when the Windows Installer service cannot be accessed.
        /// </summary>
        [Display(Name = "InstallErrorCode_UnableAccessMsiService", ResourceType = typeof(EnumLocalization))]
        UnableAccessMsiService = 1601,

        /// <summary>
        /// Windows Installer's generic fatal error.
        /// </summary>
        [Display(Name = "InstallErrorCode_FatalError", ResourceType = typeof(EnumLocalization))]
        FatalError = 1603,

        /// <summary>
        /// Another installation is already running; retrying later can succeed.
        /// </summary>
        [Display(Name = "InstallErrorCode_AlreadyRunningInstaller", ResourceType = typeof(EnumLocalization))]
        AlreadyRunningInstaller = 1618,

        /// <summary>
        /// Returned when the installer lacks the needed permissions.
        /// </summary>
        [Display(Name = "InstallErrorCode_InvalidPermissions", ResourceType = typeof(EnumLocalization))]
        InvalidPermissions = 1619,

        /// <summary>
        /// Returned when the MSI package cannot be opened.
        /// </summary>
        [Display(Name = "InstallErrorCode_UnableOpenMsi", ResourceType = typeof(EnumLocalization))]
        UnableOpenMsi = 1620,

        /// <summary>
        /// Returned when another version of the product is already installed.
        /// </summary>
        [Display(Name = "InstallErrorCode_AnotherVersionInstalled", ResourceType = typeof(EnumLocalization))]
        AnotherVersionInstalled = 1638,

        /// <summary>
        /// Returned when an invalid command line argument is passed to the installer.
        /// </summary>
        [Display(Name = "InstallErrorCode_InvalidArgument", ResourceType = typeof(EnumLocalization))]
        InvalidArgument = 1639,
    }

    /// <summary>
    /// Shutdown reason
    /// Enum with reboot reasons values. These values are passed as parameters
    /// to service in remote call calling the function
    /// ServiceController.ExecuteCustomCommand(number)
    /// </summary>
    public enum ShutdownOption
    {
        /// <summary>
        /// Logoff
        /// </summary>
        LogOff = 0, // 0 0000

        /// <summary>
        /// Shutdown
        /// </summary>
        Shutdown = 1, // 0 0001

        /// <summary>
        /// Reboot
        /// </summary>
        Reboot = 2, // 0 0010

        /// <summary>
        /// Forced Logoff
        /// </summary>
        ForcedLogOff = 4, // 0 0100

        /// <summary>
        /// Forced shutdown
        /// </summary>
        ForcedShutdown = 5, // 0 0101

        /// <summary>
        /// Forced Reboot
        /// </summary>
        ForcedReboot = 6, // 0 0110

        /// <summary>
        /// Shutdown the system and turn off the power.
        /// </summary>
        PowerOff = 8, // 0 1000

        // This flag shuts down the system and turns off the power. The system must support the power-off feature.
        //     If the system does not support the power-off feature, EWX_POWEROFF is ignored
        //     and the system is shut down and then restarted. The system must support the
        //     power-off feature. On machines running Windows XP and later, this flag must
        //     be used with the EWX_FORCEIFHUNG or EWX_FORCE flag. On machines running versions
        //     earlier than Windows XP, if this flag is used with the EWX_FORCEIFHUNG or 
        //     EWX_FORCE flag, the system behaves as it does with the EWX_FORCEIFHUNG or 
        //     EWX_FORCE flag alone; it does not poweroff the system.
        /// <summary>
        /// Force poweroff
        /// </summary>
        ForcedPowerOff = 12, // 0 1100
    }

    /// <summary>
    /// Enumeration contains all services as Windows
    /// </summary>
    public enum ServiceType
    {
        /// <summary>
        /// Kernel driver service.
        /// </summary>
        [Description("Kernel Driver")]
        KernelDriver,

        /// <summary>
        /// File system driver service.
        /// </summary>
        [Description("File System Driver")]
        FileSystemDriver,

        /// <summary>
        /// Physical device that is not supported.
        /// </summary>
        [Description("Adapter")]
        Adapter,

        /// <summary>
        /// Layered driver service that examines data streams as the data streams pass between a higher-level driver and a file system driver or an operating system.
        /// When there are multiple recognizer drivers loaded, Windows adds special characters, |, between the different recognizer service names to provide
        /// synchronization between the drivers. For example, if the FASTFAT and NTFS recognizer drivers are loaded, Windows labels both services as FASTFATNTFS
        /// or NTFSFASTFAT.
        /// </summary>
        [Description("Recognizer Driver")]
        RecognizerDriver,

        /// <summary>
        /// Windows service application that runs in its own process.
        /// </summary>
        [Description("Own Process")]
        Win32OwnProcess,

        /// <summary>
        /// Windows service that shares a process with one or more other services.
        /// </summary>
        [Description("Share Process")]
        Win32ShareProcess,

        /// <summary>
        /// Windows service that can interact with the desktop.
        /// </summary>
        [Description("Interactive Process")]
        InteractiveProcess,
    }

}
