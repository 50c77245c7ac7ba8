using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Versioning;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.Storage.Quota;
using Replay.Common.Contracts.Metadata.Storage.StorageSpaces;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.WmiApi.Environment.BcdStorageMetadata;

namespace Replay.Common.Contracts.WmiApi.Environment
{
    /// <summary>
    /// <see cref="https://msdn.microsoft.com/en-us/library/ms257360(v=vs.90).aspx"/>
    /// <see cref="https://msdn.microsoft.com/en-us/library/aa394139(v=vs.85).aspx"/>
    /// <see cref="https://msdn.microsoft.com/en-us/windowsserver/aa395049.aspx"/>
    /// <see cref="https://msdn.microsoft.com/en-GB/library/aa394239(v=VS.85).aspx"/>
    /// <see cref="https://msdn.microsoft.com/en-US/library/aa911133.aspx"/>
    /// </summary>
    public interface IWmiEnvironment
    {
        /// <summary>
        /// Retrieves operating system information.
        /// </summary>
        /// <returns>The info about operating system from os registry.</returns>
        OSVersionInfoWmi GetOSInfo();

        /// <summary>
        /// Gets physical memory size (in bytes).
        /// </summary>
        /// <returns>The size of physical memory.</returns>
        ulong GetAmountOfRam();

        /// <summary>
        /// Gets amount of processor cores.
        /// </summary>
        /// <returns>Amount of processor cores.</returns>
        uint GetAmountOfProcessorCores();

        /// <summary>
        /// Gets disk drive vmware device IDs.
        /// </summary>
        /// <returns>An IEnumerable of disk drive vmware device indifiers.</returns>
        IEnumerable<string> GetDiskDriveIds();

        /// <summary>
        /// Return Value of a User Environment Variable from the CurrentUser registry
        /// </summary>
        /// <param name="environmentName">Name of the Environment Variable to retrieve.</param>
        /// <returns>Environment Variable from the CurrentUser registry</returns>
        string GetValue(string environmentName);

        /// <summary>
        /// Performs the shutdown operation that you specify.
        /// </summary>
        /// <param name="shutdownOption">Required parameter that specifies the operation that you can 
        /// perform system shutdown. For valid values,that you need to set in this parameter 
        /// <see cref="ShutdownOption"/>. NOTE: Shutdown will not identify remote machines; use the 
        /// Win32Shutdown method instead.</param>
        void Shutdown(ShutdownOption shutdownOption);

        /// <summary>
        /// Determines if the group exists on the system.
        /// </summary>
        /// <param name="groupName">The name of the group to check.</param>
        bool IsGroupExist(string groupName);

        /// <summary>
        /// Determines if the specified optional feature was enabled.
        /// </summary>
        /// <param name="featureName">The name of the feature.</param>
        bool IsOptionalFeatureEnabled(string featureName);

        /// <summary>
        /// Determines if the specified role/group of features was installed 
        /// (this method applied only for Windows server machines).
        /// </summary>
        /// <param name="roleId">The Id of the Role/group of features.</param>
        bool IsRoleInstalled(uint roleId);

        /// <summary>
        /// Determines if the 'Win32_LogicalDisk' class instance with the 
        /// specified 'DeviceID' exists.
        /// </summary>
        /// <param name="diskName">A 'DeviceID' property value in a search.</param>
        bool IsDiskExists(string diskName);

        /// <summary>
        /// Get free space of 'Win32_LogicalDisk' class instance with the 
        /// specified 'DeviceID'.
        /// </summary>
        /// <param name="diskName">A 'DeviceID' property value in a search.</param>
        /// <returns> Free space of the disk.</returns>
        ulong GetDiskFreeSpace(string diskName);

        /// <summary>
        /// Determines if the 'Win32_Product' class instance with the 
        /// specified 'ProductID' exists.
        /// </summary>
        /// <param name="productId">A 'ProductID' property value in a search.</param>
        bool IsProductExist(string productId);

        /// <summary>
        /// Gets virtual machine type. If type couldn't be identified is returned N/A.
        /// </summary>
        /// <returns>Virtual machine type.</returns>
        VirtualMachineType GetVirtualMachineType();

        /// <summary>
        /// Retrieves information about product installer by Product ID and creates the
        /// corresponding <see cref="ProductInfo" />.
        /// </summary>
        /// <param name="productId">The ProductCode of the product to retrieve.</param>
        /// <returns>New instance of <see cref="ProductInfo" /> is returned.</returns>
        /// <exception cref="ArgumentException">
        /// Product is not in installed state.
        /// </exception>
        ProductInfo GetProductInfoFromMsi(string productId);

        /// <summary>
        /// Batch form of the single-product lookup above; the single form throws ArgumentException
        /// for a product that is not installed, and this contract does not say whether the batch
        /// form skips, throws or returns an entry for such ids.
        /// </summary>
        IEnumerable<ProductInfo> GetProductInfoFromMsi(IEnumerable<string> productIds);

        /// <summary>
        /// Looks a product up by its display name rather than by ProductCode; the contract does not
        /// fix which entry is returned when several installed products share the same name.
        /// </summary>
        ProductInfo GetProductInfoByName(string productName);

        /// <summary>
        /// Retrieves information about a product installer by its ProductCode or UpgradeCode from Registry and
        /// creates the corresponding <see cref="ProductInfo" />.
        /// Warning. This method doesn't retrieve any info about the products installers which were installed with GPO.
        /// </summary>
        /// <param name="productId">The ProductCode or UpgradeCode of the product to retrieve.</param>
        /// <returns>New instance of <see cref="ProductInfo" /> is returned.</returns>
        ProductInfo GetProductInfoFromRegistry(string productId);

        /// <summary>
        /// Retrieves information about product installers by their ProductCodes or UpgradeCodes from Registry and
        /// creates the corresponding <see cref="ProductInfo" /> instances.
        /// Warning. This method doesn't retrieve any info about the products installers which were installed with GPO.
        /// </summary>
        /// <param name="productIds">ProductCodes or UpgradeCodes of the products to retrieve.</param>
        /// <param name="findFirst">If true, and product is found by its ProductCode, then search by UpgradeCode is omitted.</param>
        /// <returns>New instance of <see cref="ProductInfo" /> is returned.</returns>
        IEnumerable<ProductInfo> GetProductInfoListFromRegistry(IEnumerable<string> productIds, bool findFirst = true);

        /// <summary>
        /// Gets logical disk info.
        /// </summary>
        /// <param name="diskName">Name of the disk.</param>
        LogicalDiskInfo GetLogicalDiskInfo(string diskName);

        /// <summary>
        /// Query and return info about all volumes on the machine.
        /// </summary>
        /// <returns>Return info about all volumes on the machine.</returns>
        IEnumerable<MinimalVolumeInfoWindows> GetVolumeInfos();

        /// <summary>
        /// Get deduplicated volume paths.
        /// </summary>
        /// <returns>Deduplicated Volumes or Empty collection if there are not deduplicated volumes</returns>
        IEnumerable<string> GetDeduplicatedVolumes();

        /// <summary>
        /// Get deduplication jobs.
        /// </summary>
        /// <returns>Deduplication jobs. </returns>
        IEnumerable<DeduplicationJobInfo> GetCurrentDeduplicationJobs();

        /// <summary>
        /// Query all available system information from Win32_ComputerSystemProduct.
        /// </summary>
        /// <returns>List of all entries containing system hardware information.</returns>
        Collection<DeviceInformationDictionary> RetrieveSystemInformation();

        /// <summary>
        /// Gets installed system drivers on the local machine.
        /// </summary>
        /// <returns>Retrieved list of installed system drivers.</returns>
        IEnumerable<SystemDriverInfo> GetInstalledDrivers();

        /// <summary>
        /// Checks if driver with given name is installed.
        /// </summary>
        /// <param name="name">An exact case-insensitive name of driver.</param>
        /// <returns>Returns true if installed, otherwise returns false.</returns>
        bool IsDriverInstalled(string name);

        /// <summary>
        /// Gets the volumes quota.
        /// </summary>
        /// <returns>Retrieved list of the volumes quota.</returns>
        /// <exception cref="Exception">
        /// The volumes quota is absent.
        /// </exception>.
        IEnumerable<QuotaSetting> GetVolumesQuota();

        /// <summary>
        /// Gets a list of .net frameworks of all versions that installed on the machine.
        /// </summary>
        /// <returns>Collection of .net frameworks installed on the machine.</returns>
        IList<FrameworkName> GetInstalledNetFrameworks();

        /// <summary>
        /// Gets a list of PowerShell versions that installed on the machine.
        /// </summary>
        /// <returns>Collection of PowerShell versions installed on the machine.</returns>
        IList<Version> GetInstalledPowerShellVersions();

        /// <summary>
        /// Gets the BCD metadata.
        /// </summary>
        /// <returns>The boot config metadata.</returns>
        BcdMetadata GetBcdMetadata();

        /// <summary>
        /// Gets the storage pool collection.
        /// </summary>
        /// <returns>The storage pool collection.</returns>
        StoragePoolCollection GetStoragePoolCollection();

        /// <summary>
        /// Retrieves the storage node collection.
        /// </summary>
        /// <returns>The storage node collection.</returns>
        StorageNodeCollection GetStorageNodeCollection();

        /// <summary>
        /// Gets the virtual disk collection.
        /// </summary>
        /// <returns>The virtual disk collection.</returns>
        VirtualDiskCollection GetVirtualDiskCollection();

        /// <summary>
        /// Retrieves the dependencies between the storage pools and storage nodes.
        /// </summary>
        /// <param name="pools">The storage pool collection.</param>
        /// <param name="nodes">The storage node collection.</param>
        void RetrieveStoragePoolNodeDependencies(StoragePoolCollection pools, StorageNodeCollection nodes);

        /// <summary>
        /// Retrieves the dependencies between the storage pools and virtual disks.
        /// </summary>
        /// <param name="pools">The storage pool collection.</param>
        /// <param name="disks">The virtual disk collection.</param>
        void RetrieveStoragePoolVirtualDiskDependencies(StoragePoolCollection pools, VirtualDiskCollection disks);

        /// <summary>
        /// Adds shadow storage for volume at <paramref name="diffVolume"/> for volume at <paramref name="volume"/>.
        /// </summary>
        /// <param name="diffVolume">The diffVolume.</param>
        /// <param name="volume">The volume.</param>
        /// <param name="maxSpace">The maximum space that shadow copies can consume on the specified volume.</param>
        void AddShadowStorage(string diffVolume, string volume, ulong maxSpace = ulong.MaxValue);

        /// <summary>
        /// Deletes the shadow storage.
        /// </summary>
        /// <param name="diffVolume">The diffVolume.</param>
        /// <param name="volume">The volume.</param>
        void DeleteShadowStorage(string diffVolume, string volume);

        /// <summary>
        /// Gets the total physical memory available to user.
        /// </summary>
        ulong GetTotalPhysicalMemoryAvailableToUserInBytes();

        /// <summary>
        /// Gets the device IDs/Names of the SCSI storage controllers on this machine, if devices are PCI-compliant.
        /// </summary>
        /// <returns>The collection of SCSI storage controllers.</returns>
        IEnumerable<StorageController> GetScsiStorageControllers();

        /// <summary>
        /// Gets the device IDs/Names of the IDE storage controllers on this machine, if devices are PCI-compliant.
        /// </summary>
        /// <returns>The collection of IDE storage controllers.</returns>
        IEnumerable<StorageController> GetIdeStorageControllers();

        /// <summary>
        /// Gets file names of swap files
        /// </summary>
        /// <returns>List of file names without path and extension</returns>
        IEnumerable<string> GetPageFileNames();

        /// <summary>
        /// Gets value of registry key/value that have string type.
        /// </summary>
        /// <param name="path">A string containing the registry path to test.</param>
        /// <param name="valueName">A string containing the registry value to test.</param>
        /// <returns>If success returns required value otherwise null.</returns>
        string GetStringRegistryValue(string path, string valueName);

        /// <summary>
        /// Gets value of registry key/value that has integer type.
        /// </summary>
        /// <param name="path">A string containing the registry path to test.</param>
        /// <param name="valueName">A string containing the registry value to test.</param>
        /// <returns>If success returns required value otherwise null.</returns>
        uint? GetIntRegistryValue(string path, string valueName);

        /// <summary>
        /// Copies the file.
        /// </summary>
        /// <param name="sourcePath">The source path.</param>
        /// <param name="targetPath">The target path.</param>
        ulong CopyFile(string sourcePath, string targetPath);

        /// <summary>
        /// Gets info about share using WMI on the local machine.
        /// </summary>
        /// <param name="name">A share name.</param>
        /// <returns>Share info.</returns>
        SharedFolderWmiInfo GetShareFolderInfo(string name);

        /// <summary>
        /// Returns the BIOS serial number as reported by WMI, the Win32_Bios class with its
        /// SerialNumber property in the constants file; the value is whatever the firmware reports
        /// and may be blank or generic on virtual machines.
        /// </summary>
        string GetBiosSerialNumber();

        /// <summary>
        /// Gets the current computer DNS name.
        /// </summary>
        /// <returns>The current computer DNS hostname.</returns>
        string GetDnsHostName();

        // Ugly, yes.. We need it because the .net typeloader fails if we call WMI ManagementScope functions 
        // (which is used in GetProductInfoFromRegistry) from the agent that we are installing.
        ProductInfo GetProductInfoByNameFromRegistry(string productName);
    }
}
