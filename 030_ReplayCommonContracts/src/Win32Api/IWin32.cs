/*
 * Declares one contract for the native Windows operations the rest of the program relies on,
 * spanning volumes, files, disks, memory, processes, services, domain membership, error modes and
 * handle duplication. Several members chain together through shared types: a VolumeName from the
 * lookup methods feeds OpenVolume or OpenVolumeReadOnly. The IFileHandle those return is then
 * passed to GetNtfsVolumeData, GetVolumeBitmap, OpenHandleForWrite, AllowExtendedVolumeIO and
 * GetPartitionSize. So a volume must be opened before any of those handle-based queries can be
 * made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using Replay.Common.Contracts.AD;
using Replay.Common.Contracts.Metadata.Network;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Implementation.Win32Api.NativeTypes;
using DriveType = Replay.Common.Contracts.Win32Api.NativeTypes.DriveType;
using FileAttributes = Replay.Common.Contracts.Win32Api.NativeTypes.FileAttributes;
using IPAddress = System.Net.IPAddress;

namespace Replay.Common.Contracts.Win32Api
{
    public interface IWin32
    {
        #region Volume API

        /// <summary>
        /// Each lookup here turns a path, mount point, device name or GUID string into a
        /// VolumeName. GetVolumeMountPoint and GetVolumeMountPoints go the other way, from a
        /// VolumeName back to strings.
        /// </summary>
        VolumeName ClusterGetVolumeNameByVolumeGuid(string volumeGuid);
        bool CsvIsPathOnSharedVolume(string volumePathName);
        VolumeName GetVolumeNameForVolumeMountPoint(string volumeMountPoint);
        /// <summary>
        /// The Csv-prefixed methods take the same argument types and return the same types as their
        /// plain counterparts, and CsvIsPathOnSharedVolume returns a bool about a path. A caller
        /// picks between each pair on its own.
        /// </summary>
        VolumeName CsvGetVolumeNameForVolumeMountPoint(string volumeMountPoint);
        VolumeName GetVolumeNameForVolumeDeviceName(string volumeDeviceName);
        string GetVolumeMountPoint(VolumeName volumeName);
        IEnumerable<string> GetVolumeMountPoints(VolumeName volumeName);
        string GetVolumePathName(string path);
        string CsvGetVolumePathName(string path);
        /// <summary>
        /// OpenVolume and OpenVolumeReadOnly are the only members here that return an IFileHandle,
        /// so one of them has to be called first to get the handle this needs.
        /// </summary>
        NtfsVolumeDataBuffer GetNtfsVolumeData(IFileHandle volume);
        #endregion

        #region Volume Operations

        bool IsVolumeReadOnly(string volumeName);
        bool IsVolumeHidden(string volumeName);
        #endregion

        #region File and Volume Interop

        IFileHandle OpenVolume(VolumeName name);
        IFileHandle OpenVolumeReadOnly(VolumeName name);
        INativeIOReader OpenFileForRead(string name, bool unbuffered);
        INativeIOWriter CreateFileForWrite(string name, bool unbuffered);
        INativeIOWriter OpenFileForWrite(string name, bool unbuffered);
        INativeIOWriter OpenHandleForWrite(IFileHandle handle);
        /// <summary>
        /// With both defaults left in place, attributes are 0 and the disposition is OpenExisting,
        /// so a caller must pass another CreationDisposition explicitly to get a new file created.
        /// </summary>
        INativeIOReaderWriter CreateOrOpenFileForReadWrite(string name, uint attributes = 0, CreationDisposition creationDisposition = CreationDisposition.OpenExisting);
        #endregion

        #region File Operations

        void CopyFile(string sourceFilePath, string destinationFilePath, bool overwrite);
        void DeleteFile(string filePath);
        IEnumerable<string> FindFilesByPattern(string path, string pattern);
        /// <summary>
        /// Unlike FindFiles, the callback returns a bool and gets an extra string argument. The
        /// caller also supplies the cancellation token, the ManualResetEvent and the
        /// FindFileStatistics instance, so the search is steered and measured through objects the
        /// caller owns and can inspect afterwards.
        /// </summary>
        bool FindFilesByMultiplePatterns(string rootPath, bool isIncludingSubdirectories, ICollection<string> filePatterns,
            Func<Win32FindData, string, bool> findCallback, CancellationToken cancelToken, ManualResetEvent proceed, FindFileStatistics statistics);
        void FindFiles(string path, Action<Win32FindData> findCallback);
        #endregion

        #region Volume Bitmap

        /// <summary>
        /// The bitmap is read through an already opened volume handle rather than a name, so the
        /// handle's lifetime stays with the caller.
        /// </summary>
        IBitmap GetVolumeBitmap(IFileHandle volume);
        #endregion

        #region Operating System Information

        OSVersionInfoNative GetVersionEx();
        #endregion

        #region Disk And Volume Information

        ICollection<string> EnumVolumes();
        string GetVolumeDeviceName(string volumeName);
        VolumeGeneralInfo GetVolumeGeneralInformation(string volumeName);
        IVolumeDiskExtents GetVolumeDiskExtents(string volumeName);
        ICollection<string> EnumDisks();
        DiskGeometryInfo GetDiskGeometryInformation(string diskName);
        DiskLayoutInfo GetDiskLayoutInformationEx(string diskName);
        DiskFreeSpaceInfo GetDiskFreeSpaceInfo(string path);
        DiskAttributes GetDiskAttributes(string diskName);
        StorageBusType GetDeviceControllerBusType(string diskName);
        DriveType GetVolumeType(string volumeName);
        /// <summary>
        /// The two offset conversions are inverses in their argument types. The logical-to-physical
        /// direction returns the plural IVolumePhysicalOffsets, while the reverse yields a single
        /// VolumeLogicalOffset.
        /// </summary>
        IVolumePhysicalOffsets GetVolumePhysicalOffsets(string volumeName, VolumeLogicalOffset volumeLogicalOffset);
        VolumeLogicalOffset GetVolumeLogicalOffsets(string volumeName, VolumePhysicalOffset volumePhysicalOffset);

        #endregion

        #region Memory

        /// <summary>
        /// All three memory figures come back as ulong, so callers comparing them need no
        /// conversion between them.
        /// </summary>
        ulong GetTotalPhysicalMemory();
        ulong GetAvailablePhysicalMemory();
        ulong GetPhysicallyInstalledSystemMemory();

        #endregion

        #region System Configuration

        void WritePrivateProfileString(string appName, string keyName, string value, string iniFile);
        void WritePrivateProfileStruct(string section, string key, byte[] data, string iniFile);

        #endregion

        #region Miscellaneous

        string GetUncPathForMappedDrive(string originalPath);
        void AcquireFilePrivileges(string filePath);
        void SetServiceStatus(IntPtr serviceHandle, ServiceStatus serviceStatus);
        IList<Processor> GetProcessors();
        BiosType GetBiosType();
        IList<NetworkAdapter> GetNetworkAdapters();
        void ExtendVolume(string volumeGuidName, ulong newVolumeSizeInSectors);
        void SetVolumeMountPoint(string volumeGuidName, string mountPointOrDriveLetter);
        void DeleteVolumeMountPoint(string mountPointOrDriveLetter);
        ulong GetDirectorySize(string path, SearchOption searchOption);
        void CopyFileWithAttributes(string source, string destination);
        void AllowExtendedVolumeIO(IFileHandle volumeHandle);
        ulong GetPartitionSize(IFileHandle volumeHandle);
        /// <summary>
        /// When a caller omits accountFilter, the value 2 is used.
        /// </summary>
        IEnumerable<string> EnumAllUserProfiles(int accountFilter = 2);
        string GetUserProfilesDirectory();
        UserInfo GetUserInfo(string userName);
        /// <summary>
        /// The domain argument defaults to null, so a caller can start a process with only a user
        /// name and password.
        /// </summary>
        ProcessInformation CreateProcessAsUser(StartupInfo startupInfo, string applicationPath, string arguments, string userName, string password, string domain = null);
        ProcessInformation CreateProcessAsActiveSessionUser(StartupInfo startupInfo, string applicationPath, string arguments);
        /// <summary>
        /// These take an IProcessDescriptor, not the ProcessInformation returned by the two
        /// process-creation methods above.
        /// </summary>
        int GetExitCodeProcess(IProcessDescriptor processDescriptor);
        void TerminateProcess(IProcessDescriptor processDescriptor);
        /// <summary>
        /// Both pipe ends come back through out parameters as SafeFileHandle instances that the
        /// caller then holds and must dispose.
        /// </summary>
        void CreatePipe(out SafeFileHandle readPipe, out SafeFileHandle writePipe);
        SafeFileHandle GetStdHandle(StdHandle stdhandle);
        FileFsControlInformation GetFileVolumeControlInfo(SafeFileHandle fileHandle);
        void SetFileVolumeControlInfo(SafeFileHandle fileHandle, FileFsControlInformation data);
        Version GetVersionInfo(string filePath);
        string GetServicePathByName(string serviceName);
        ServiceControllerStatus GetServiceStatusByName(string serviceName);
        string GetFinalPathName(string pathName);
        FileAttributes GetFileAttributes(string filePath);
        void LogOffActiveSession();
        void Reboot();
        void SetComputerName(string computerName);

        #endregion

        #region Network Computer Info

        /// <summary>
        /// The join status is the return value, while the domain name arrives through the out
        /// parameter, so both are available from a single call.
        /// </summary>
        NetJoinStatus NetGetJoinInformation(string netBiosName, out string domainName);
        DomainInfo DsGetDcName(string domainName);
        void NetJoinDomain(string domain, string userName, string password);

        #endregion

        #region InternetOptions

        void NotifyInternetOptionsChanged();

        #endregion

        bool IsWindowsServer();
        string GetVolumeGuidByLabel(string label);
        ServerInfo[] GetServerInfo(string domain, ServerType serverType);
        ServerType GetServerType(string serverName);
        Dictionary<IPAddress, DeviceInfo> GetAllDevicesOnLAN();
        void ChangeWindowsServiceStartType(string serviceName, WindowsServiceStartType serviceStartType);
        string[] GetSqlServers();
        string GetVolumeDeviceNameForPartition(string partitionRootFolder);

        /// <summary>
        /// Sets the GPT partition flags for a certain volume.
        /// </summary>
        /// <param name="volumeName">The volume name to mark with the new attribute.</param>
        /// <param name="partitionAttribute">The new partition attribute.</param>
        void SetPartitionAttributeForVolume(VolumeName volumeName, Guid partitionAttribute);
        /// <summary>
        /// The bool tells the implementation whether the link names a directory or a file target.
        /// </summary>
        void CreateSymbolicLink(string symlinkFileName, string targetFileName, bool isDirectory);
        WindowsEditionType GetWindowsEditionType();
        IList<System.Security.Principal.NTAccount> GetActiveSessionsUsers();
        ErrorModes GetErrorMode();
        /// <summary>
        /// SetErrorMode returns an ErrorModes value alongside GetErrorMode, so a caller can keep
        /// the returned flags and hand them back in a later call.
        /// </summary>
        ErrorModes SetErrorMode(ErrorModes mode);
        /// <summary>
        /// The handleCreator callback wraps the raw IntPtr of the duplicate into the caller's
        /// chosen SafeHandle subtype, so the result has the same type as sourceHandle. The
        /// SafeHandle constraint keeps both handles under managed lifetime.
        /// </summary>
        THandle DuplicateHandle<THandle>(THandle sourceHandle, Func<IntPtr, THandle> handleCreator) where THandle: SafeHandle;
    }
}
