using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.AD;
using Replay.Common.Contracts.Metadata.Network;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Storage.Win32Api.NativeTypes;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Common.Implementation.Storage.DiskLabel;
using Replay.Common.Implementation.Win32Api.NativeTypes;
using DriveType = Replay.Common.Contracts.Win32Api.NativeTypes.DriveType;
using FileAttributes = Replay.Common.Contracts.Win32Api.NativeTypes.FileAttributes;
using IPAddress = System.Net.IPAddress;

namespace Replay.Common.Implementation.Win32Api
{
    /// <summary>
    /// The platform API of a Linux machine. Disks and volumes come from the machine's hardware
    /// scan: a disk is named \\.\PhysicalDriveN after its drive number, a volume by the GUID name
    /// of its partition. Memory, processors and firmware are read from /proc and /sys. Calls that
    /// only Windows serves throw NotSupportedException.
    /// </summary>
    public class Win32 : IWin32
    {
        private const string VolumeGuidNamePrefix = @"\\?\Volume{";

        private readonly LinuxHardware _linuxHardware;

        public Win32(LinuxHardware linuxHardware)
        {
            _linuxHardware = linuxHardware;
        }

        #region Disks and volumes

        public ICollection<string> EnumDisks()
        {
            return _linuxHardware.Disks.Select(d => string.Format(CultureInfo.InvariantCulture, LinuxDisk.DiskPathTemplate, d.DriveNumber)).ToList();
        }

        public ICollection<string> EnumVolumes()
        {
            return _linuxHardware.Partitions.Select(p => p.GuidName).ToList();
        }

        public DiskGeometryInfo GetDiskGeometryInformation(string diskName)
        {
            return GetDisk(diskName).Geometry;
        }

        /// <summary>
        /// The layout follows the disk's partition style: an MBR or GPT disk gets the entries of
        /// its partition table (none when the table could not be read), any other disk a layout
        /// of its style alone.
        /// </summary>
        public DiskLayoutInfo GetDiskLayoutInformationEx(string diskName)
        {
            var disk = GetDisk(diskName);
            ulong sectorSize = disk.SectorSize;
            switch (disk.PartitionStyle)
            {
                case PartitionStyle.MBR:
                    {
                        var layout = new DiskLayoutInfoMbr();
                        var label = disk.DiskLabel as MbrDiskLabel;
                        if (label != null)
                        {
                            var mbr = label.MasterBootRecord;
                            layout.Signature = BitConverter.ToUInt32(mbr.BootCode, 440);
                            uint number = 0;
                            foreach (var entry in mbr.EnumeratePartitionTableEntries())
                            {
                                number++;
                                if (entry.Type != 0)
                                {
                                    layout.Partitions.Add(new PartitionInfoMbr
                                    {
                                        PartitionNumber = number,
                                        StartingOffset = entry.StartSectorOffset * sectorSize,
                                        PartitionLength = entry.SectorLength * sectorSize,
                                        PartitionType = (PartitionType)entry.Type,
                                        BootIndicator = entry.Active == MbrPartitionTableEntry.ActiveFlag
                                    });
                                }
                            }
                        }

                        return layout;
                    }
                case PartitionStyle.GPT:
                    {
                        var layout = new DiskLayoutInfoGpt();
                        var label = disk.DiskLabel as GptDiskLabel;
                        if (label != null)
                        {
                            var header = label.PrimaryGptHeader;
                            layout.DiskId = header.DiskGuid;
                            layout.StartingUsableOffset = header.FirstUsableLba * sectorSize;
                            layout.UsableLength = (header.LastUsableLba - header.FirstUsableLba + 1) * sectorSize;
                            var entries = label.PrimaryPartitionTable;
                            for (int i = 0; i < entries.Length; i++)
                            {
                                if (entries[i].PartitionTypeGuid != Guid.Empty)
                                {
                                    layout.Partitions.Add(new PartitionInfoGpt
                                    {
                                        PartitionNumber = (uint)i + 1,
                                        StartingOffset = entries[i].StartingLba * sectorSize,
                                        PartitionLength = (entries[i].EndingLba - entries[i].StartingLba + 1) * sectorSize,
                                        PartitionType = entries[i].PartitionTypeGuid,
                                        PartitionId = entries[i].UniquePartitionGuid,
                                        Attributes = entries[i].Attributes,
                                        Name = entries[i].PartitionName
                                    });
                                }
                            }
                        }

                        return layout;
                    }
                default:
                    return new DiskLayoutInfo { PartitionStyle = disk.PartitionStyle };
            }
        }

        public DiskAttributes GetDiskAttributes(string diskName)
        {
            var disk = GetDisk(diskName);
            var attributes = DiskAttributes.None;
            if (SysFs.GetAttributeValue(disk.SysPath, "ro") == "1")
            {
                attributes |= DiskAttributes.ReadOnly;
            }

            if (SysFs.GetAttributeValue(Path.Combine(disk.SysPath, "device"), "state") == "offline")
            {
                attributes |= DiskAttributes.Offline;
            }

            return attributes;
        }

        public VolumeGeneralInfo GetVolumeGeneralInformation(string volumeName)
        {
            var partition = GetPartition(volumeName);
            var info = new VolumeGeneralInfo { Label = partition.Label, FileSystemName = partition.FileSystem };
            if (partition.MountPoint != null && partition.MountPoint.MountOptions != null && partition.MountPoint.MountOptions.Contains("ro"))
            {
                info.FileSystemFlags |= FileSystemFlags.FileReadOnlyVolume;
            }

            return info;
        }

        /// <summary>
        /// The platform's drive types have the same values as the Windows ones.
        /// </summary>
        public DriveType GetVolumeType(string volumeName)
        {
            return (DriveType)(int)GetPartition(volumeName).DriveType;
        }

        public string GetVolumeDeviceName(string volumeName)
        {
            return GetPartition(volumeName).DevicePath;
        }

        /// <summary>
        /// Gives an empty string for a volume that is not mounted.
        /// </summary>
        public string GetVolumeMountPoint(VolumeName volumeName)
        {
            var mountPoint = GetPartition(volumeName.GuidName).MountPoint;
            return mountPoint != null ? mountPoint.MountPath : string.Empty;
        }

        public IEnumerable<string> GetVolumeMountPoints(VolumeName volumeName)
        {
            var partition = GetPartition(volumeName.GuidName);
            return _linuxHardware.MountPoints.Where(m => m.DeviceId == partition.DeviceId).Select(m => m.MountPath).ToList();
        }

        /// <summary>
        /// A partition lies in one piece on its disk.
        /// </summary>
        public IVolumeDiskExtents GetVolumeDiskExtents(string volumeName)
        {
            var partition = GetPartition(volumeName);
            var extents = new VolumeDiskExtents();
            extents.DiskExtents.Add(new DiskExtent
            {
                DiskNumber = (uint)partition.Disk.DriveNumber,
                StartingOffset = partition.StartByte,
                ExtentLength = partition.NumberOfBytes
            });
            return extents;
        }

        /// <summary>
        /// A volume GUID name reads the volume's device, a \\.\PhysicalDriveN name the disk's
        /// device, and any other name the file of that path.
        /// </summary>
        public INativeIOReader OpenFileForRead(string name, bool unbuffered)
        {
            string path = name;
            if (name.StartsWith(VolumeGuidNamePrefix, StringComparison.OrdinalIgnoreCase))
            {
                path = GetPartition(name).DevicePath;
            }
            else if (name.IndexOf(LinuxDisk.DiskPathPrefix, StringComparison.Ordinal) >= 0)
            {
                path = GetDisk(name).DevicePath;
            }

            var reader = LinuxIOReader.Open(path, unbuffered);
            if (reader == null)
            {
                throw new Win32ApiFailedException(string.Format(CultureInfo.InvariantCulture, "Could not open '{0}' for reading", path));
            }

            return reader;
        }

        private LinuxDisk GetDisk(string diskName)
        {
            var disk = _linuxHardware.GetDiskByName(diskName);
            if (disk == null)
            {
                throw new Win32ApiFailedException(string.Format(CultureInfo.InvariantCulture, "Disk '{0}' is not found", diskName));
            }

            return disk;
        }

        private LinuxPartition GetPartition(string volumeName)
        {
            try
            {
                return _linuxHardware.GetPartitionForVolumeName(volumeName);
            }
            catch (InvalidOperationException e)
            {
                throw new Win32ApiFailedException(e.Message, e);
            }
        }

        #endregion

        #region Machine

        /// <summary>
        /// The MemTotal line of /proc/meminfo, which is in kilobytes.
        /// </summary>
        public ulong GetTotalPhysicalMemory()
        {
            var line = File.ReadAllLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:", StringComparison.Ordinal));
            return ulong.Parse(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1], CultureInfo.InvariantCulture) * 1024;
        }

        /// <summary>
        /// One processor for each physical package in /proc/cpuinfo; a machine that names no
        /// package has one, with every listed processor as a core of its own.
        /// </summary>
        public IList<Processor> GetProcessors()
        {
            var logicalProcessors = new List<Dictionary<string, string>>();
            Dictionary<string, string> current = null;
            foreach (var line in File.ReadAllLines("/proc/cpuinfo"))
            {
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    current = null;
                    continue;
                }

                if (current == null)
                {
                    current = new Dictionary<string, string>();
                    logicalProcessors.Add(current);
                }

                current[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }

            var architecture = Environment.Is64BitOperatingSystem ? ProcessorArchitecture.amd64 : ProcessorArchitecture.i386;
            return logicalProcessors
                .GroupBy(p => Value(p, "physical id"))
                .Select(package =>
                {
                    var first = package.First();
                    ushort cores;
                    double megahertz;
                    return new Processor
                    {
                        Architecture = architecture,
                        NumberOfCores = ushort.TryParse(Value(first, "cpu cores"), out cores) ? cores : (ushort)package.Count(),
                        NumberOfThreads = package.Count(),
                        ClockSpeed = double.TryParse(Value(first, "cpu MHz"), NumberStyles.Float, CultureInfo.InvariantCulture, out megahertz) ? (long)megahertz : 0,
                        Description = Value(first, "model name")
                    };
                })
                .ToList();
        }

        public BiosType GetBiosType()
        {
            return Directory.Exists("/sys/firmware/efi") ? BiosType.UnifiedExtensibleFirmwareInterface : BiosType.LegacyBios;
        }

        public IList<NetworkAdapter> GetNetworkAdapters()
        {
            return GetNetworkAdaptersStatic();
        }

        /// <summary>
        /// Every network interface but the loopback, with its addresses, gateways and name
        /// servers.
        /// </summary>
        public static IList<NetworkAdapter> GetNetworkAdaptersStatic()
        {
            var hostName = IPGlobalProperties.GetIPGlobalProperties().HostName;
            var adapters = new List<NetworkAdapter>();
            foreach (var networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }

                bool isUp = networkInterface.OperationalStatus == OperationalStatus.Up;
                var adapter = new NetworkAdapter
                {
                    IsEnabled = isUp,
                    AdapterType = networkInterface.NetworkInterfaceType.ToString(),
                    ConnectionName = networkInterface.Name,
                    Description = networkInterface.Description,
                    ProductName = networkInterface.Description,
                    MacAddress = string.Join(":", networkInterface.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2", CultureInfo.InvariantCulture))),
                    DnsHostName = hostName,
                    Status = isUp ? NetworkConnectionStatus.Connected : NetworkConnectionStatus.Disconnected,
                    IsPhysical = Directory.Exists(Path.Combine("/sys/class/net", networkInterface.Name, "device"))
                };
                try
                {
                    adapter.Speed = networkInterface.Speed;
                }
                catch (Exception)
                {
                    // The link speed is unknown for interfaces that are down or virtual.
                }

                var properties = networkInterface.GetIPProperties();
                foreach (var address in properties.UnicastAddresses)
                {
                    adapter.IPAddresses.Add(address.Address.ToString());
                    adapter.SubnetMasks.Add(address.IPv4Mask != null ? address.IPv4Mask.ToString() : string.Empty);
                }

                foreach (var gateway in properties.GatewayAddresses)
                {
                    adapter.Gateways.Add(gateway.Address.ToString());
                }

                foreach (var dnsServer in properties.DnsAddresses)
                {
                    adapter.DnsServers.Add(dnsServer.ToString());
                }

                adapter.DnsDomain = properties.DnsSuffix;
                adapters.Add(adapter);
            }

            return adapters;
        }

        private static string Value(Dictionary<string, string> fields, string key)
        {
            string value;
            return fields.TryGetValue(key, out value) ? value : string.Empty;
        }

        #endregion

        #region Windows only

        public VolumeName ClusterGetVolumeNameByVolumeGuid(string volumeGuid) => throw new NotSupportedException();
        public bool CsvIsPathOnSharedVolume(string volumePathName) => throw new NotSupportedException();
        public VolumeName GetVolumeNameForVolumeMountPoint(string volumeMountPoint) => throw new NotSupportedException();
        public VolumeName CsvGetVolumeNameForVolumeMountPoint(string volumeMountPoint) => throw new NotSupportedException();
        public VolumeName GetVolumeNameForVolumeDeviceName(string volumeDeviceName) => throw new NotSupportedException();
        public string GetVolumePathName(string path) => throw new NotSupportedException();
        public string CsvGetVolumePathName(string path) => throw new NotSupportedException();
        public NtfsVolumeDataBuffer GetNtfsVolumeData(IFileHandle volume) => throw new NotSupportedException();
        public bool IsVolumeReadOnly(string volumeName) => throw new NotSupportedException();
        public bool IsVolumeHidden(string volumeName) => throw new NotSupportedException();
        public IFileHandle OpenVolume(VolumeName name) => throw new NotSupportedException();
        public IFileHandle OpenVolumeReadOnly(VolumeName name) => throw new NotSupportedException();
        public INativeIOWriter CreateFileForWrite(string name, bool unbuffered) => throw new NotSupportedException();
        public INativeIOWriter OpenFileForWrite(string name, bool unbuffered) => throw new NotSupportedException();
        public INativeIOWriter OpenHandleForWrite(IFileHandle handle) => throw new NotSupportedException();
        public INativeIOReaderWriter CreateOrOpenFileForReadWrite(string name, uint attributes = 0, CreationDisposition creationDisposition = CreationDisposition.OpenExisting) => throw new NotSupportedException();
        public void CopyFile(string sourceFilePath, string destinationFilePath, bool overwrite) => throw new NotSupportedException();
        public void DeleteFile(string filePath) => throw new NotSupportedException();
        public IEnumerable<string> FindFilesByPattern(string path, string pattern) => throw new NotSupportedException();
        public bool FindFilesByMultiplePatterns(string rootPath, bool isIncludingSubdirectories, ICollection<string> filePatterns,
            Func<Win32FindData, string, bool> findCallback, CancellationToken cancelToken, ManualResetEvent proceed, FindFileStatistics statistics) => throw new NotSupportedException();
        public void FindFiles(string path, Action<Win32FindData> findCallback) => throw new NotSupportedException();
        public IBitmap GetVolumeBitmap(IFileHandle volume) => throw new NotSupportedException();
        public OSVersionInfoNative GetVersionEx() => throw new NotSupportedException();
        public DiskFreeSpaceInfo GetDiskFreeSpaceInfo(string path) => throw new NotSupportedException();
        public StorageBusType GetDeviceControllerBusType(string diskName) => throw new NotSupportedException();
        public IVolumePhysicalOffsets GetVolumePhysicalOffsets(string volumeName, VolumeLogicalOffset volumeLogicalOffset) => throw new NotSupportedException();
        public VolumeLogicalOffset GetVolumeLogicalOffsets(string volumeName, VolumePhysicalOffset volumePhysicalOffset) => throw new NotSupportedException();
        public ulong GetAvailablePhysicalMemory() => throw new NotSupportedException();
        public ulong GetPhysicallyInstalledSystemMemory() => throw new NotSupportedException();
        public void WritePrivateProfileString(string appName, string keyName, string value, string iniFile) => throw new NotSupportedException();
        public void WritePrivateProfileStruct(string section, string key, byte[] data, string iniFile) => throw new NotSupportedException();
        public string GetUncPathForMappedDrive(string originalPath) => throw new NotSupportedException();
        public void AcquireFilePrivileges(string filePath) => throw new NotSupportedException();
        public void SetServiceStatus(IntPtr serviceHandle, ServiceStatus serviceStatus) => throw new NotSupportedException();
        public void ExtendVolume(string volumeGuidName, ulong newVolumeSizeInSectors) => throw new NotSupportedException();
        public void SetVolumeMountPoint(string volumeGuidName, string mountPointOrDriveLetter) => throw new NotSupportedException();
        public void DeleteVolumeMountPoint(string mountPointOrDriveLetter) => throw new NotSupportedException();
        public ulong GetDirectorySize(string path, SearchOption searchOption) => throw new NotSupportedException();
        public void CopyFileWithAttributes(string source, string destination) => throw new NotSupportedException();
        public void AllowExtendedVolumeIO(IFileHandle volumeHandle) => throw new NotSupportedException();
        public ulong GetPartitionSize(IFileHandle volumeHandle) => throw new NotSupportedException();
        public IEnumerable<string> EnumAllUserProfiles(int accountFilter = 2) => throw new NotSupportedException();
        public string GetUserProfilesDirectory() => throw new NotSupportedException();
        public UserInfo GetUserInfo(string userName) => throw new NotSupportedException();
        public ProcessInformation CreateProcessAsUser(StartupInfo startupInfo, string applicationPath, string arguments, string userName, string password, string domain = null) => throw new NotSupportedException();
        public ProcessInformation CreateProcessAsActiveSessionUser(StartupInfo startupInfo, string applicationPath, string arguments) => throw new NotSupportedException();
        public int GetExitCodeProcess(IProcessDescriptor processDescriptor) => throw new NotSupportedException();
        public void TerminateProcess(IProcessDescriptor processDescriptor) => throw new NotSupportedException();
        public void CreatePipe(out SafeFileHandle readPipe, out SafeFileHandle writePipe) => throw new NotSupportedException();
        public SafeFileHandle GetStdHandle(StdHandle stdhandle) => throw new NotSupportedException();
        public FileFsControlInformation GetFileVolumeControlInfo(SafeFileHandle fileHandle) => throw new NotSupportedException();
        public void SetFileVolumeControlInfo(SafeFileHandle fileHandle, FileFsControlInformation data) => throw new NotSupportedException();
        public Version GetVersionInfo(string filePath) => throw new NotSupportedException();
        public string GetServicePathByName(string serviceName) => throw new NotSupportedException();
        public ServiceControllerStatus GetServiceStatusByName(string serviceName) => throw new NotSupportedException();
        public string GetFinalPathName(string pathName) => throw new NotSupportedException();
        public FileAttributes GetFileAttributes(string filePath) => throw new NotSupportedException();
        public void LogOffActiveSession() => throw new NotSupportedException();
        public void Reboot() => throw new NotSupportedException();
        public void SetComputerName(string computerName) => throw new NotSupportedException();
        public NetJoinStatus NetGetJoinInformation(string netBiosName, out string domainName) => throw new NotSupportedException();
        public DomainInfo DsGetDcName(string domainName) => throw new NotSupportedException();
        public void NetJoinDomain(string domain, string userName, string password) => throw new NotSupportedException();
        public void NotifyInternetOptionsChanged() => throw new NotSupportedException();
        public bool IsWindowsServer() => throw new NotSupportedException();
        public string GetVolumeGuidByLabel(string label) => throw new NotSupportedException();
        public ServerInfo[] GetServerInfo(string domain, ServerType serverType) => throw new NotSupportedException();
        public ServerType GetServerType(string serverName) => throw new NotSupportedException();
        public Dictionary<IPAddress, DeviceInfo> GetAllDevicesOnLAN() => throw new NotSupportedException();
        public void ChangeWindowsServiceStartType(string serviceName, WindowsServiceStartType serviceStartType) => throw new NotSupportedException();
        public string[] GetSqlServers() => throw new NotSupportedException();
        public string GetVolumeDeviceNameForPartition(string partitionRootFolder) => throw new NotSupportedException();
        public void SetPartitionAttributeForVolume(VolumeName volumeName, Guid partitionAttribute) => throw new NotSupportedException();
        public void CreateSymbolicLink(string symlinkFileName, string targetFileName, bool isDirectory) => throw new NotSupportedException();
        public WindowsEditionType GetWindowsEditionType() => throw new NotSupportedException();
        public IList<System.Security.Principal.NTAccount> GetActiveSessionsUsers() => throw new NotSupportedException();
        public ErrorModes GetErrorMode() => throw new NotSupportedException();
        public ErrorModes SetErrorMode(ErrorModes mode) => throw new NotSupportedException();
        public THandle DuplicateHandle<THandle>(THandle sourceHandle, Func<IntPtr, THandle> handleCreator) where THandle : SafeHandle => throw new NotSupportedException();

        #endregion
    }
}
