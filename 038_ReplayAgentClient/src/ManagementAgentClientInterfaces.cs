using System;
using System.IO;
using Replay.Common.Contracts.Metadata;
using System.ServiceModel;
using System.Threading.Tasks;
using Microsoft.Http;
using Replay.Common.Contracts;
using Replay.Common.Contracts.AD;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Common.Contracts.OperatingSystem;
using Replay.Common.Contracts.Oracle.Rman;
using Replay.Common.Contracts.Oracle;
using Replay.Common.Contracts.PowerShellExecution;
using Replay.Common.Contracts.Rollback;
using Replay.Common.Contracts.Sql;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.WindowsServices;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.Agent.Contracts;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Contracts.Rollback;
using WCFClientBase;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Agent.Contracts.Sql;
using Replay.Agent.Contracts.Oracle;

// ReSharper disable once CheckNamespace
namespace Replay.Agent.Client
{
    #region Interfaces
    /// <summary>
    /// Defines the interface of a TransferManagementAgentClient
    /// </summary>
    public interface ITransferManagementAgentClient
    {
        /// <summary>
        /// Resets the connection to the Web Service
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Takes a shadow copy snapshot of the requested volumes.
        /// </summary>
        /// <param name="request">The snapshot start request</param>
        /// <returns>The result of the requested snapshot action</returns>
        TakeSnapshotResponse TakeSnapshot(TakeSnapshotRequest request);

        /// <summary>
        /// Takes a shadow copy snapshot of the requested volumes.
        /// </summary>
        /// <param name="request">The snapshot start request</param>
        /// <returns>The result of the requested snapshot action</returns>
        Task<TakeSnapshotResponse> StartTakeSnapshot(TakeSnapshotRequest request);

        /// <summary>
        /// Deletes a shadow copy snapshot of the specified volumes.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="request">The delete snapshot request</param>
        void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request);

        /// <summary>
        /// Deletes a shadow copy snapshot of the specified volumes.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="request">The delete snapshot request</param>
        /// <returns>The task responsible to delete the requested shadow copy</returns>
        Task StartDeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request);

        /// <summary>
        /// Sends a "keep alive" request that doesn't contain any information.
        /// </summary>
        void KeepSessionAlive();

        /// <summary>
        /// Sends a "keep alive" request that doesn't contain any information.
        /// </summary>
        /// <returns>The task responsible to perform this operation</returns>
        Task StartKeepSessionAlive();

        /// <summary>
        /// Gets the physical disks of volume
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>The physical disks of the requested volume</returns>
        VolumePhysicalDisksCollection GetVolumePhysicalDisks(string snapshotSetId, string volumeName);

        /// <summary>
        /// Gets the physical disks of volume
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>The task responsible to return the physical disks of the requested volume</returns>
        Task<VolumePhysicalDisksCollection> StartGetVolumePhysicalDisks(string snapshotSetId, string volumeName);

        /// <summary>
        /// Gets the physical disks of volume using Caching
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>The physical disks of the requested volume</returns>
        CachedResponse<VolumePhysicalDisksCollection> CachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag);

        /// <summary>
        /// Gets the physical disks of volume using Caching
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>The task responsible to return the physical disks of the requested volume</returns>
        Task<CachedResponse<VolumePhysicalDisksCollection>> StartCachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag);

        /// <summary>
        /// Streams the hash of the requested orphaned disks on the container volume
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>a stream containing the hash data</returns>
        Stream StreamVolumePhysicalDisks(string snapshotSetId, string volumeName);

        /// <summary>
        /// Streams the hash of the requested orphaned disks on the container volume
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>the task responsible to return a stream containing the hash data</returns>
        Task<Stream> StartStreamVolumePhysicalDisks(string snapshotSetId, string volumeName);

        /// <summary>
        /// Gets all the shadow copy files from the target volume
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>the shadow copy files</returns>
        ShadowCopyFilesCollection GetShadowCopyFile(string snapshotSetId, string volumeName);

        /// <summary>
        /// Gets all the shadow copy files from the target volume
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>the task responsible to return all the shadow copy files</returns>
        Task<ShadowCopyFilesCollection> StartGetShadowCopyFile(string snapshotSetId, string volumeName);

        /// <summary>
        /// Gets the shadow copy files using Caching
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>the shadow copy files</returns>
        CachedResponse<ShadowCopyFilesCollection> CachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag);

        /// <summary>
        /// Gets all shadow copy files using Caching
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>the shadow copy files</returns>
        Task<CachedResponse<ShadowCopyFilesCollection>> StartCachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag);

        /// <summary>
        /// Gets the target volume driver metadata
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>the driver metadata</returns>
        DriverMetadata GetDriverMetadata(string snapshotSetId, string volumeName);

        /// <summary>
        /// Gets the target volume driver metadata
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>the task responsible to return the driver metadata</returns>
        Task<DriverMetadata> StartGetDriverMetadata(string snapshotSetId, string volumeName);

        /// <summary>
        /// Gets the target volume driver metadata
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>the driver metadata</returns>
        CachedResponse<DriverMetadata> CachedGetDriverMetadata(string snapshotSetId, string volumeName, string knownETag);

        /// <summary>
        /// Gets the target volume driver metadata
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>the task responsible to return the driver metadata</returns>
        Task<CachedResponse<DriverMetadata>> StartCachedGetDriverMetadata(string snapshotSetId, string volumeName, string knownETag);

        /// <summary>
        /// Gets driver changed blocks
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>The changed blocks to be transfered</returns>
        Stream GetVolumeChangedBlocks(string snapshotSetId, string volumeName);

        /// <summary>
        /// Gets driver changed blocks
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>the task responsible to return the driver changed blocks</returns>
        Task<Stream> StartGetVolumeChangedBlocks(string snapshotSetId, string volumeName);

        /// <summary>
        /// Gets driver allocated blocks
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>The allocated blocks to be transfered</returns>
        Stream GetVolumeAllocatedBlocks(string snapshotSetId, string volumeName);

        /// <summary>
        /// Gets driver allocated blocks
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>the task responsible to return the driver allocated blocks</returns>
        Task<Stream> StartGetVolumeAllocatedBlocks(string snapshotSetId, string volumeName);

        /// <summary>
        /// Transfers records hash hash blocks
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="content">The content to transfer</param>
        /// <returns>Stream containing the records required</returns>
        Stream TransferRecordsHash(string snapshotSetId, string volumeName, HttpContent content);

        /// <summary>
        /// Transfers records hash hash blocks
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="content">The content to transfer</param>
        /// <returns>Stream containing the records required</returns>
        Task<Stream> StartTransferRecordsHash(string snapshotSetId, string volumeName, HttpContent content);

        /// <summary>
        /// Sets driver metadata for data collection
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="driverMetadata">The driver metadata</param>
        void SetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata);

        /// <summary>
        /// Sets driver metadata for data collection
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="driverMetadata">The driver metadata</param>
        /// <returns>The task responsible to change the drive metadata</returns>
        Task StartSetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata);

        /// <summary>
        /// Sets volume enablement
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="enablement">The enablement type</param>
        void SetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement);

        /// <summary>
        /// Sets volume enablement
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="enablement">The enablement type</param>
        /// <returns>The task responsible to change the volume enablement</returns>
        Task StartSetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement);

        /// <summary>
        /// Sets global volume enablement
        /// </summary>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="enablement">The enablement type</param>
        void SetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement);

        /// <summary>
        /// Sets global volume enablement
        /// </summary>
        /// <param name="volumeName">The name of the volume</param>
        /// <param name="enablement">The enablement type</param>
        /// <returns>The task responsible to change the global volume enablement</returns>
        Task StartSetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement);

        /// <summary>
        /// Deletes VSS Change Logs and mark volume clean
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        void DeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName);

        /// <summary>
        /// Deletes VSS Change Logs and mark volume clean
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set ID</param>
        /// <param name="volumeName">The name of the volume</param>
        /// <returns>The task responsible to delete the change logs</returns>
        Task StartDeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName);

        /// <summary>
        /// Finds the new incompatible products
        /// </summary>
        /// <param name="knownIncompatibleProducts">Carries all the known Incompatible products</param>
        /// <returns>The collection of all the new incompatible products</returns>
        IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts);

        /// <summary>
        /// Finds the new incompatible products
        /// </summary>
        /// <param name="knownIncompatibleProducts">Carries all the known Incompatible products</param>
        /// <returns>The task responsible to return the new incompatible products</returns>
        Task<IncompatibleProductCollection> StartFindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts);

    }

    /// <summary>
    /// Defines a ServiceHostManagementAgentClient
    /// </summary>
    public interface IServiceHostManagementAgentClient
    {
        /// <summary>
        /// Resets the connection to the Web Service
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Gets the configuration of the ServiceHost
        /// </summary>
        /// <returns>The configuration of the ServiceHost</returns>
        ServiceHostConfiguration GetConfiguration();

        /// <summary>
        /// Gets the configuration of the ServiceHost
        /// </summary>
        /// <returns>The task responsible to return the configuration of the ServiceHost</returns>
        Task<ServiceHostConfiguration> StartGetConfiguration();

        /// <summary>
        /// Gets the configuration of the ServiceHost
        /// Overloaded virtual method for caching support.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>The subscribed web event providers</returns>
        CachedResponse<ServiceHostConfiguration> CachedGetConfiguration(string knownETag);

        /// <summary>
        /// Gets the configuration of the ServiceHost
        /// Overloaded virtual method for caching support.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>The task responsible to return the subscribed web event providers</returns>
        Task<CachedResponse<ServiceHostConfiguration>> StartCachedGetConfiguration(string knownETag);

        /// <summary>
        /// Sets the service host configuration
        /// Should not be called but only using RSPowershell
        /// </summary>
        /// <param name="config">The new configuration</param>
        void SetConfiguration(ServiceHostConfiguration config);

        /// <summary>
        /// Sets the service host configuration
        /// Should not be called but only using RSPowershell
        /// </summary>
        /// <param name="config">The new configuration</param>
        /// <returns>The task responsible to set the configuration</returns>
        Task StartSetConfiguration(ServiceHostConfiguration config);

        /// <summary>
        /// Verifies connection to Service Host and Windows NT Service
        /// </summary>
        void VerifyConnection();

        /// <summary>
        /// Verifies connection to Service Host and Windows NT Service
        /// </summary>
        /// <returns>The task responsible to verify the connection</returns>
        Task StartVerifyConnection();

        /// <summary>
        /// Restarts the ServiceHost
        /// </summary>
        void Restart();

        /// <summary>
        /// Restarts the service host asynchronously
        /// </summary>
        /// <remarks>Can't be a two-way opeartion since the service is probably to be restarted though redirection</remarks>
        void RestartOneWay();

        /// <summary>
        /// Gets information for all supported API versions
        /// </summary>
        /// <returns>Information for all supported API versions</returns>
        ApiVersionInfo GetApiVersionInfo();

        /// <summary>
        /// Gets information for all supported API versions
        /// </summary>
        /// <returns>The task responsible to get information for all supported API versions</returns>
        Task<ApiVersionInfo> StartGetApiVersionInfo();

        /// <summary>
        /// Gets information for all supported API versions
        /// Overloaded virtual method for caching support.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>all available api versions</returns>
        CachedResponse<ApiVersionInfo> CachedGetApiVersionInfo(string knownETag);

        /// <summary>
        /// Gets information for all supported API versions
        /// Overloaded virtual method for caching support.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>The task responsible to return all available api versions</returns>
        Task<CachedResponse<ApiVersionInfo>> StartCachedGetApiVersionInfo(string knownETag);
    }

    /// <summary>
    /// Defines an IShadowCopyManagementAgentClient
    /// </summary>
    public interface IShadowCopyManagementAgentClient
    {
        /// <summary>
        /// Resets the connection to the Web Service
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Gets VSS Writers
        /// </summary>
        /// <returns>The available vss writers</returns>
        GetVssWritersResponse GetWriters();

        /// <summary>
        /// Gets VSS Writers
        /// </summary>
        /// <returns>The task responsible to return the available vss writers</returns>
        Task<GetVssWritersResponse> StartGetWriters();

        /// <summary>
        /// Gets VSS Writers
        /// Overloaded virtual method for caching support.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>The available vss writers</returns>
        CachedResponse<GetVssWritersResponse> CachedGetWriters(string knownETag);

        /// <summary>
        /// Gets VSS Writers
        /// Overloaded virtual method for caching support.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>The task responsible to return the available vss writers</returns>
        Task<CachedResponse<GetVssWritersResponse>> StartCachedGetWriters(string knownETag);

    }

    /// <summary>
    /// Defines an IOperatingSystemManagementAgentClient
    /// </summary>
    public interface IOperatingSystemManagementAgentClient
    {
        /// <summary>
        /// Resets the connection to the Web Service
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Performs a log off
        /// </summary>
        void LogOff();

        /// <summary>
        /// Performs a log off
        /// </summary>
        /// <returns>The task responsible to perform the log off</returns>
        Task StartLogOff();

        /// <summary>
        /// Reboots the operating system
        /// </summary>
        void Reboot();

        /// <summary>
        /// Reboots the operating system
        /// </summary>
        /// <returns>The task responsible to reboot the OS</returns>
        Task StartReboot();

        /// <summary>
        /// Validates credentials
        /// </summary>
        /// <param name="hostNameDomainNamePair">The host name, domain name pair which provides the credentials to validate</param>
        void ValidateJoinDomainParameters(HostNameDomainNameValidationParameters hostNameDomainNamePair);

        /// <summary>
        /// Validates credentials
        /// </summary>
        /// <param name="hostNameDomainNamePair">The host name, domain name pair which provides the credentials to validate</param>
        /// <returns>The task responsible to validate the credentials</returns>
        Task StartValidateJoinDomainParameters(HostNameDomainNameValidationParameters hostNameDomainNamePair);

        /// <summary>
        /// Validates credentials
        /// </summary>
        /// <param name="request">The request specifying the credentials to be validated</param>
        void ValidateDomainCredentials(GetDomainInfoRequest request);

        /// <summary>
        /// Validates credentials
        /// </summary>
        /// <param name="request">The request specifying the credentials to be validated</param>
        /// <returns>The task responsible to validate the credentials</returns>
        Task StartValidateDomainCredentials(GetDomainInfoRequest request);

        /// <summary>
        /// Queries whether the machine is joined to an active directory domain
        /// </summary>
        bool IsMachineJoinedDomain();

        /// <summary>
        /// Queries whether the machine is joined to an active directory domain
        /// </summary>
        /// <returns>The task responsible to query whether the machine is joined to an active directory domain</returns>
        Task<bool> StartIsMachineJoinedDomain();

        /// <summary>
        /// Queries whether the machine is joined to an active directory domain
        /// Overloaded virtual method for caching support.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>Returns a bool whether a machine is or is not joined to a domain</returns>
        CachedResponse<bool> CachedIsMachineJoinedDomain(String knownETag);

        /// <summary>
        /// Queries whether the machine is joined to an active directory domain
        /// Overloaded virtual method for caching support.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>The task responsible to query whether the machine is joined to an active directory domain</returns>
        Task<CachedResponse<bool>> StartCachedIsMachineJoinedDomain(String knownETag);

        /// <summary>
        /// Sets new host name
        /// </summary>
        /// <param name="hostName">The new host name</param>
        void SetHostName(string hostName);
        
        /// <summary>
        /// Sets new host name
        /// </summary>
        /// <param name="hostName">The new host name</param>
        /// <returns>The task responsible to set the new host name</returns>
        Task StartSetHostName(string hostName);

        /// <summary>
        /// Gets host name
        /// </summary>
        /// <returns>Gets operating system's host name</returns>
        string GetHostName();

        /// <summary>
        /// Gets host name
        /// </summary>
        /// <returns>The task responsible to return host name</returns>
        Task<string> StartGetHostName();

        /// <summary>
        /// Gets host name
        /// Overloaded virtual method for caching support.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>Gets operating system's host name</returns>
        CachedResponse<string> CachedGetHostName(String knownETag);

        /// <summary>
        /// Gets host name
        /// Overloaded virtual method for caching support.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>The task responsible to return host name</returns>
        Task<CachedResponse<string>> StartCachedGetHostName(String knownETag);

        /// <summary>
        /// Joins the domain
        /// </summary>
        /// <param name="domainName">The name of the domain</param>
        /// <param name="credentials">The credentials used to join the domain</param>
        void JoinDomain(string domainName, BaseCredentials credentials);

        /// <summary>
        /// Joins the domain
        /// </summary>
        /// <param name="domainName">The name of the domain</param>
        /// <param name="credentials">The credentials used to join the domain</param>
        /// <returns>The task responsible to join the domain</returns>
        Task StartJoinDomain(string domainName, BaseCredentials credentials);

        /// <summary>
        /// Gets settings of physical network adapters of agent's machine
        /// </summary>
        /// <returns>Settings of network adapters</returns>
        NetworkAdapterSettingsCollection GetPhysicalNetworkAdaptersSettings();

        /// <summary>
        /// Gets settings of physical network adapters of agent's machine
        /// </summary>
        /// <returns>The task responsible to return settings of physical network adapters</returns>
        Task<NetworkAdapterSettingsCollection> StartGetPhysicalNetworkAdaptersSettings();

        /// <summary>
        /// Gets settings of virtual network adapters of agent's machine
        /// </summary>
        /// <returns>Settings of network adapters</returns>
        NetworkAdapterSettingsCollection GetVirtualNetworkAdaptersSettings();

        /// <summary>
        /// Gets settings of virtual network adapters of agent's machine
        /// </summary>
        /// <returns>The task responsible to return settings of network adapters</returns>
        Task<NetworkAdapterSettingsCollection> StartGetVirtualNetworkAdaptersSettings();

        /// <summary>
        /// Configures the network adapters on the client machine
        /// </summary>
        /// <param name="adapterSettings">The configuration of the network adapters</param>
        void ConfigureNetworkAdapters(NetworkAdapterSettingsCollection adapterSettings);

        /// <summary>
        /// Configures the network adapters on the client machine
        /// </summary>
        /// <param name="adapterSettings">The configuration of the network adapters</param>
        /// <returns>The task responsible to configure the network adapters</returns>
        Task StartConfigureNetworkAdapters(NetworkAdapterSettingsCollection adapterSettings);

        /// <summary>
        /// Configures Nic Teaming
        /// </summary>
        /// <param name="nicTeamingConfiguration">NicTeamingConfiguration</param>
        void ConfigureNicTeaming(NicTeamingConfiguration nicTeamingConfiguration);

        /// <summary>
        /// Configures Nic Teaming
        /// </summary>
        /// <param name="nicTeamingConfiguration">NicTeamingConfiguration</param>
        /// <returns>The task responsible to configure nic teaming</returns>
        Task StartConfigureNicTeaming(NicTeamingConfiguration nicTeamingConfiguration);

        /// <summary>
        /// Deletes NicTeaming
        /// </summary>
        void RemoveNicTeaming();

        /// <summary>
        /// Deletes NicTeaming
        /// </summary>
        /// <returns>The task responsible to delete NicTeaming</returns>
        Task StartRemoveNicTeaming();

        /// <summary>
        /// Sets remote access state of the operating system
        /// </summary>
        /// <param name="state">Indicates if remote access needs to be enabled on disabled</param>
        void SetRemoteAccessState(RemoteAccessState state);

        /// <summary>
        /// Sets remote access state of the operating system
        /// </summary>
        /// <param name="state">Indicates if remote access needs to be enabled on disabled</param>
        /// <returns>The task responsible to set remote access state</returns>
        Task StartSetRemoteAccessState(RemoteAccessState state);

        /// <summary>
        /// Sets windows firewall state of the operating system
        /// </summary>
        /// <param name="state">Windows firewall state</param>
        void SetWindowsFirewallState(WindowsFirewallState state);

        /// <summary>
        /// Sets windows firewall state of the operating system
        /// </summary>
        /// <param name="state">Windows firewall state</param>
        /// <returns>The task responsible to set the windows firewall state</returns>
        Task StartSetWindowsFirewallState( WindowsFirewallState state );
        
        /// <summary>
        /// Sets proxy server of the operating system
        /// </summary>
        /// <param name="proxySettings"></param>
        void SetProxyServer(ProxyServerSettings proxySettings);

        /// <summary>
        /// Sets proxy server of the operating system
        /// </summary>
        /// <param name="proxySettings"></param>
        /// <returns></returns>
        Task StartSetProxyServer(ProxyServerSettings proxySettings);

        /// <summary>
        /// Sets Internet Explorer Enhancement state of the operating system
        /// </summary>
        /// <param name="state">Internet Explorer Enhancement state</param>
        void SetInternetExplorerEnhancementState(InternetExplorerEnhancementState state);

        /// <summary>
        /// Sets Internet Explorer Enhancement state of the operating system
        /// </summary>
        /// <param name="state">Internet Explorer Enhancement state</param>
        /// <returns>The task responsible to set the internet explorer enhancement state</returns>
        Task StartSetInternetExplorerEnhancementState(InternetExplorerEnhancementState state);

        /// <summary>
        /// Enables all the physical network adapters on the client machine.
        /// This is used in the permanent failover workflow before doing the mount operations.( DB-9569 )
        /// </summary>
        void EnableAllNetworkAdapters();

        /// <summary>
        /// Enables all the physical network adapters on the client machine.
        /// This is used in the permanent failover workflow before doing the mount operations.( DB-9569 )
        /// </summary>
        /// <returns>The task responsible to enable all the network adapters</returns>
        Task StartEnableAllNetworkAdapters();

        /// <summary>
        /// Gets a list of all the physical network addresses found on the machine
        /// </summary>
        /// <returns>The list of all the physical addresses found on the machine</returns>
        StringCollection GetAllPhysicalAddresses();

        /// <summary>
        /// Gets a list of all the physical network addresses found on the machine
        /// </summary>
        /// <returns>The task that's responsible to return a list of all the physical addresses found on the machine</returns>
        Task<StringCollection> StartGetAllPhysicalAddresses();

        /// <summary>
        /// Gets a list of all the virtual network addresses found on the machine
        /// </summary>
        /// <returns>The list of all the virtual addresses found on the machine</returns>
        StringCollection GetAllVirtualAddresses();

        /// <summary>
        /// Gets a list of all the virtual network addresses found on the machine
        /// </summary>
        /// <returns>The task that's responsible to return a list of all the virtual addresses found on the machine</returns>
        Task<StringCollection> StartGetAllVirtualAddresses();

        /// <summary>
        /// Gets the edition type of Windows if the machine this is running on is Windows
        /// Otherwise throws CommandNotSupported
        /// </summary>
        /// <returns>The WindowsEditionType of the machine</returns>
        WindowsEditionType GetWindowsEditionType();

        /// <summary>
        /// Gets the edition type of Windows if the machine this is running on is Windows
        /// Otherwise throws CommandNotSupported
        /// </summary>
        /// <returns>The task that's responsible to return the WindowsEditionType of the machine</returns>
        Task<WindowsEditionType> StartGetWindowsEditionType();

        /// <summary>
        /// Validate IPv4 network adapter settings
        /// </summary>
        /// <param name="adapterSettingsCollection">Network adapter settings collection</param>
        void ValidateIpv4NetworkAdapterSettings(NetworkAdapterSettingsCollection adapterSettingsCollection);

        /// <summary>
        /// Validate IPv4 network adapter settings
        /// </summary>
        /// <param name="adapterSettingsCollection">Network adapter settings collection</param>
        /// <returns>The task responsible to validate the network adapters</returns>
        Task StartValidateIpv4NetworkAdapterSettings(NetworkAdapterSettingsCollection adapterSettingsCollection);

        /// <summary>
        /// Validate IPv6 network adapter settings
        /// </summary>
        /// <param name="adapterSettingsCollection">Network adapter settings collection</param>
        void ValidateIpv6NetworkAdapterSettings(NetworkAdapterSettingsCollection adapterSettingsCollection);

        /// <summary>
        /// Validate IPv6 network adapter settings
        /// </summary>
        /// <param name="adapterSettingsCollection">Network adapter settings collection</param>
        /// <returns>The task responsible to validate ip network adapter settings</returns>
        Task StartValidateIpv6NetworkAdapterSettings(NetworkAdapterSettingsCollection adapterSettingsCollection);

        /// <summary>
        /// Validate host name
        /// </summary>
        /// <param name="hostName">Host name string</param>
        void ValidateHostName(string hostName);

        /// <summary>
        /// Validate host name
        /// </summary>
        /// <param name="hostName">Host name string</param>
        /// <returns>The task responsible to host name</returns>
        Task StartValidateHostName(string hostName);
    }

    /// <summary>
    /// Defines an ISqlManagementAgentClient
    /// </summary>
    public interface ISqlManagementAgentClient
    {
        /// <summary>
        /// Resets the connection to the Web Service
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Gets the attachability check status
        /// </summary>
        /// <returns>The status of the current running process</returns>
        AttachabilityCheckStatus GetAttachabilityCheckStatus();

        /// <summary>
        /// Gets the attachability check status
        /// </summary>
        /// <returns>The task responsible to get the status of the current running process</returns>
        Task<AttachabilityCheckStatus> StartGetAttachabilityCheckStatus();

        /// <summary>
        /// Gets the attachability check status
        /// Overloaded virtual method for caching support.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>The status of the current running process</returns>
        CachedResponse<AttachabilityCheckStatus> CachedGetAttachabilityCheckStatus(string knownETag);

        /// <summary>
        /// Gets the attachability check status
        /// Overloaded virtual method for caching support.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available)</param>
        /// <returns>The task responsible to get the status of the current running process</returns>
        Task<CachedResponse<AttachabilityCheckStatus>> StartCachedGetAttachabilityCheckStatus(string knownETag);

        /// <summary>
        /// Start the SQL Server DB Attachability Check
        /// </summary>
        /// <param name="attachabilityCheckRequest">Information about the check to be started, including type</param>
        void StartAttachabilityCheck(AttachabilityCheckRequest attachabilityCheckRequest);

        /// <summary>
        /// Start the SQL Server DB Attachability Check
        /// </summary>
        /// <param name="attachabilityCheckRequest">Information about the check to be started, including type</param>
        /// <returns>The task responsible to start the attachability check</returns>
        Task StartStartAttachabilityCheck(AttachabilityCheckRequest attachabilityCheckRequest);

        /// <summary>
        /// Cancels SQL Server DB Attachability Check
        /// </summary>
        void CancelAttachabilityCheck();

        /// <summary>
        /// Cancels SQL Server DB Attachability Check
        /// </summary>
        /// <returns>The task responsible to cancel the attachability check</returns>
        Task StartCancelAttachabilityCheck();

        /// <summary>
        /// Test connection to a SQL Instance
        /// </summary>
        /// <param name="instanceName">The name of the instance.</param>
        /// <param name="connectionParameters">Information about the instance connection.</param>
        void TestSqlConnection(string instanceName, ConnectionParameters connectionParameters);

        /// <summary>
        /// Test connection to a SQL Instance
        /// </summary>
        /// <param name="instanceName">The name of the instance.</param>
        /// <param name="connectionParameters">Information about the instance connection.</param>
        /// <returns>The task responsible to test connection to an instance</returns>
        Task StartTestSqlConnection(string instanceName, ConnectionParameters connectionParameters);
    }

    /// <summary>
    /// Defines an IOracleManagementAgentClient
    /// </summary>
    public interface IOracleManagementAgentClient
    {
        /// <summary>
        /// Resets the connection to the Web Service
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Truncates Oracle Alert and Listener logs
        /// </summary>
        /// <param name="logTruncationParameters"></param>
        void TruncateLogs(AgentOracleLogsTruncationParameters logTruncationParameters);
        
        /// <summary>
        /// Truncates Oracle Alert and Listener logs
        /// </summary>
        /// <param name="logTruncationParameters"></param>
        /// <returns></returns>
        Task StartTruncateLogs(AgentOracleLogsTruncationParameters logTruncationParameters);

        /// <summary>
        /// Truncates Oracle Instance, Alert and Listener logs
        /// </summary>
        /// <param name="instanceName">Instance Name</param>
        /// <param name="logTruncationParameters"></param>
        void TruncateLogsForInstance(string instanceName, AgentOracleLogsTruncationParameters logTruncationParameters);

        /// <summary>
        /// Truncates Oracle Instance, Alert and Listener logs
        /// </summary>
        /// <param name="instanceName">Instance Name</param>
        /// <param name="logTruncationParameters"></param>
        /// <returns></returns>
        Task StartTruncateLogsForInstance(string instanceName, AgentOracleLogsTruncationParameters logTruncationParameters);

        /// <summary>
        /// Switches database in archive_log mode
        /// </summary>
        /// <param name="instanceCredentials">The credentials for the desired Oracle instance</param>
        /// <returns>true if database was in no_archive_log mode before method execution, and false if database was in archive_log mode</returns>
        EnableArchiveLogModeOnDatabaseResult SwitchOracleDatabaseToArchiveLogMode(OracleInstanceMetadataCredentials instanceCredentials);

        /// <summary>
        /// Switches database in archive_log mode
        /// </summary>
        /// <param name="instanceCredentials">The credentials for the desired Oracle instance</param>
        /// <returns>The task responsible to return whether the database works in archive_log mode</returns>
        Task<EnableArchiveLogModeOnDatabaseResult> StartSwitchOracleDatabaseToArchiveLogMode(OracleInstanceMetadataCredentials instanceCredentials);

        /// <summary>
        /// Shutdown Oracle instances
        /// </summary>
        /// <param name="instances">The credentials of the Oracle Instances that should be shut down</param>
        void ShutdownOracleInstances(OracleInstanceMetadataCredentialsCollection instances);

        /// <summary>
        /// Shutdown Oracle instances
        /// </summary>
        /// <param name="instances">The credentials of the Oracle Instances that should be shut down</param>
        /// <returns>The task responsible to shut down the Oracle instances</returns>
        Task StartShutdownOracleInstances(OracleInstanceMetadataCredentialsCollection instances);

        /// <summary>
        /// Performs the Sync step of the RRC Oracle Restore workflow by opening the restored DBs
        /// </summary>
        /// <param name="instances">The credentials of the Oracle Instances</param>
        void OpenDatabasesAfterRestore(OracleInstanceMetadataCredentialsCollection instances);

        /// <summary>
        /// Performs the Sync step of the RRC Oracle Restore workflow by opening the restored DBs
        /// </summary>
        /// <param name="instances">The credentials of the Oracle Instances</param>
        /// <returns></returns>
        Task StartOpenDatabasesAfterRestore(OracleInstanceMetadataCredentialsCollection instances);

        /// <summary>
        /// Disables backup mode for Oracle database
        /// </summary>
        /// <param name="instanceCredentials">The Oracle instance credentials</param>
        void DisableBackupModeForOracleDatabase(OracleInstanceMetadataCredentials instanceCredentials);

        /// <summary>
        /// Disables backup mode for Oracle database
        /// </summary>
        /// <param name="instanceCredentials">The Oracle instance credentials</param>
        /// <returns>The task responsible to disable the backup mode</returns>
        Task StartDisableBackupModeForOracleDatabase(OracleInstanceMetadataCredentials instanceCredentials);

        /// <summary>
        /// Starts the Oracle instance service
        /// </summary>
        /// <param name="instanceCredentials">The credentials of the instance that should be started</param>
        void StartOracleInstanceService(OracleInstanceMetadataCredentials instanceCredentials);

        /// <summary>
        /// Starts the Oracle instance service
        /// </summary>
        /// <param name="instanceCredentials">The credentials of the instance that should be started</param>
        /// <returns></returns>
        Task StartStartOracleInstanceService(OracleInstanceMetadataCredentials instanceCredentials);

        /// <summary>
        /// Opens the Oracle Database
        /// </summary>
        /// <param name="instanceMetadataCredentials">Credentials and metadata for the instance that must open the database</param> 
        
        void OpenOracleDatabase(OracleInstanceMetadataCredentials instanceMetadataCredentials);

        /// <summary>
        /// Opens the Oracle Database
        /// </summary>
        /// <param name="instanceMetadataCredentials">Credentials and metadata for the instance that must open the database</param>
        /// <returns>The task responsible to open the Oracle Database</returns>
        Task StartOpenOracleDatabase(OracleInstanceMetadataCredentials instanceMetadataCredentials);

        /// <summary>
        /// Opens the Oracle Database and resets logs
        /// </summary>
        /// <param name="instanceCredentials">The credentials of Oracle instance</param>
        void OpenOracleDatabaseResetLogs(InstanceCredentials instanceCredentials);

        /// <summary>
        /// Opens the Oracle Database and resets logs
        /// </summary>
        /// <param name="instanceCredentials">The database instance credentials</param>
        /// <returns>The task responsible to open the Oracle Database and resets logs</returns>
        Task StartOpenOracleDatabaseResetLogs(InstanceCredentials instanceCredentials);

        /// <summary>
        /// Starts the Oracle Database backup
        /// </summary>
        /// <param name="arguments">All the arguments needed to start a database backup</param>
        void StartOracleDatabaseBackup(RmanBackupArguments arguments);

        /// <summary>
        /// Starts the Oracle Database backup
        /// </summary>
        /// <param name="arguments">All the arguments needed to start a database backup</param>
        /// <returns>The task responsible to start the Oracle Database backup</returns>
        Task StartStartOracleDatabaseBackup(RmanBackupArguments arguments);

        /// <summary>
        /// Gets the estimated maximum size of a database base backup
        /// </summary>
        /// <param name="instanceCredentials">The credentials of Oracle instance</param>
        /// <returns>the estimated maximum size of a database base backup</returns>
        ulong GetEstimatedOracleBaseBackupMaxSize(InstanceCredentials instanceCredentials);

        /// <summary>
        /// Gets the estimated maximum size of a database base backup
        /// </summary>
        /// <param name="instanceCredentials">The credentials of Oracle instance</param>
        /// <returns>The task responsible to return the estimated maximum size of a database base backup</returns>
        Task<ulong> StartGetEstimatedOracleBaseBackupMaxSize(InstanceCredentials instanceCredentials);

        /// <summary>
        /// Gets the estimated maximum size of a database incremental backup
        /// </summary>
        /// <param name="instanceCredentials">The credentials of Oracle instance</param>
        /// <returns>The estimated maximum size of a database incremental backup</returns>
        ulong GetEstimatedOracleIncrementalBackupMaxSize(InstanceCredentials instanceCredentials);

        /// <summary>
        /// Gets the estimated maximum size of a database incremental backup
        /// </summary>
        /// <param name="instanceCredentials">The credentials of Oracle instance</param>
        /// <returns>The task responsible to return the estimated maximum size of a database incremental backup</returns>
        Task<ulong> StartGetEstimatedOracleIncrementalBackupMaxSize(InstanceCredentials instanceCredentials);

        /// <summary>
        /// Starts the RMAN backups export
        /// </summary>
        /// <param name="exportParameters">The parameters used to export the copy to a remote destination</param>
        void StartRmanBackupsExport(ExportToRemoteMachineParameters exportParameters);

        /// <summary>
        /// Starts the RMAN backups export
        /// </summary>
        /// <param name="exportParameters">The parameters used to export the copy to a remote destination</param>
        /// <returns></returns>
        Task StartStartRmanBackupsExport(ExportToRemoteMachineParameters exportParameters);

        /// <summary>
        /// Performs a nomount startup on instance
        /// </summary>
        /// <param name="instanceCredentials">The instance on which the startup must be performed</param>
        void StartupNoMountOracleInstance(InstanceCredentials instanceCredentials);

        /// <summary>
        /// Performs a nomount startup on instance
        /// </summary>
        /// <param name="instanceCredentials">The instance on which the startup must be performed</param>
        /// <returns>The task responsible to perform the startup task on instance</returns>
        Task StartStartupNoMountOracleInstance(InstanceCredentials instanceCredentials);
        
        /// <summary>
        /// Removes the input files
        /// </summary>
        /// <param name="files">The files that should be deleted</param>
        void RemoveDatabaseFiles(StringCollection files);

        /// <summary>
        /// Removes the input files
        /// </summary>
        /// <param name="files">The files that should be deleted</param>
        /// <returns>The task responsible to remove the input files</returns>
        Task StartRemoveDatabaseFiles(StringCollection files);

        /// <summary>
        /// Restores the database control files
        /// </summary>
        /// <param name="restoreControlFileParameters">The parameters required to complete the control file restore. Includes the backup location and destination location of restore</param>
        void RestoreControlFile(RestoreControlFileParameters restoreControlFileParameters);

        /// <summary>
        /// Restores the database control files
        /// </summary>
        /// <param name="restoreControlFileParameters">The parameters required to complete the control file restore. Includes the backup location and destination location of restore</param>
        /// <returns>The task responsible to restore the database control files</returns>
        Task StartRestoreControlFile(RestoreControlFileParameters restoreControlFileParameters);

        /// <summary>
        /// Mounts the restored database
        /// </summary>
        /// <param name="instanceCredentials">The instance that will be mounted</param>
        void MountOracleDatabase(InstanceCredentials instanceCredentials);

        /// <summary>
        /// Mounts the restored database
        /// </summary>
        /// <param name="instanceCredentials">The instance that will be mounted</param>
        /// <returns>The task responsible to mount the restored database</returns>
        Task StartMountOracleDatabase(InstanceCredentials instanceCredentials);

        /// <summary>
        /// Restores the Oracle database data files
        /// </summary>
        /// <param name="restoreDataFilesParameters">The parameters used in the whole restore process</param>
        void RestoreOracleDatabase(RestoreDataFilesParameters restoreDataFilesParameters);

        /// <summary>
        /// Restores the Oracle database data files
        /// </summary>
        /// <param name="restoreDataFilesParameters">The parameters used in the whole restore process</param>
        /// <returns>The task responsible to restore the Oracle database data files</returns>
        Task StartRestoreOracleDatabase(RestoreDataFilesParameters restoreDataFilesParameters);

        /// <summary>
        /// Restores en archived logs on to the target computer
        /// </summary>
        /// <param name="restoreArchiveLogsParameters">Parameters desscribing where the logs are stored and where to restore them to</param>
        void RestoreArchiveLogs(RestoreArchiveLogsParameters restoreArchiveLogsParameters);

        /// <summary>
        /// Restores en archived logs on to the target computer
        /// </summary>
        /// <param name="restoreArchiveLogsParameters">Parameters desscribing where the logs are stored and where to restore them to</param>
        /// <returns>The task responsible to restore the archived logs</returns>
        Task StartRestoreArchiveLogs(RestoreArchiveLogsParameters restoreArchiveLogsParameters);

        /// <summary>
        /// Recovers the Oracle database
        /// </summary>
        /// <param name="recoverParameters">The parameters used for database recover</param>
        void RecoverOracleDatabase(RecoverOracleDatabaseParameters recoverParameters);

        /// <summary>
        /// Recovers the Oracle database
        /// </summary>
        /// <param name="recoverParameters">The parameters used for database recover</param>
        /// <returns>The task responsible to recover the Oracle database</returns>
        Task StartRecoverOracleDatabase(RecoverOracleDatabaseParameters recoverParameters);

        /// <summary>
        /// Catalogs the Oracle database backups
        /// </summary>
        /// <param name="catalogRmanBackupsParameters">The parameters used to catalog RMAN backups</param>
        void CatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters);

        /// <summary>
        /// Catalogs the Oracle database backups
        /// </summary>
        /// <param name="catalogRmanBackupsParameters">The parameters used to catalog RMAN backups</param>
        /// <returns>The task responsible to catalog the Oracle database backups</returns>
        Task StartCatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters);

        /// <summary>
        /// Uncatalogs the Oracle RMAN backups
        /// </summary>
        /// <param name="catalogRmanBackupsParameters">The parameters used to uncatalog RMAN backups</param>
        void UncatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters);

        /// <summary>
        /// Uncatalogs the Oracle RMAN backups folder
        /// </summary>
        /// <param name="catalogRmanBackupsParameters">The parameters used to uncatalog RMAN backups</param>
        /// <returns>the task responsible to uncatalog the Oracle RMAN backups</returns>
        Task StartUncatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters);

        /// <summary>
        /// Remove Oracle RMAN backups folder
        /// </summary>
        /// <param name="backupsPath">The path to RMAN backups folder</param>
        void RemoveOracleRmanBackups(string backupsPath);

        /// <summary>
        /// Remove Oracle RMAN backups folder
        /// </summary>
        /// <param name="backupsPath">The path to RMAN backups folder</param>
        /// <returns>The task responsible to remove the Oracle RMAN backup folders</returns>
        Task StartRemoveOracleRmanBackups(string backupsPath);

        /// <summary>
        /// Gets the archive logs info
        /// </summary>
        /// <param name="rmanArguments">The arguments required to complete the information search</param>
        /// <returns>Archive logs info</returns>
        ArchiveLogsInfo GetArchiveLogsInfo(RmanArguments rmanArguments);

        /// <summary>
        /// Gets the archive logs info
        /// </summary>
        /// <param name="rmanArguments">The arguments required to complete the information search</param>
        /// <returns>The task responsible to return the archive logs information</returns>
        Task<ArchiveLogsInfo> StartGetArchiveLogsInfo(RmanArguments rmanArguments);

        /// <summary>
        /// Removes obsolete RMAN data
        /// </summary>
        /// <param name="rmanArguments">The arguments required to complete the 'delete obsolete' instruction</param>
        void DeleteObsolete(RmanArguments rmanArguments);

        /// <summary>
        /// Removes obsolete RMAN data
        /// </summary>
        /// <param name="rmanArguments">The arguments required to complete the 'delete obsolete' instruction</param>
        /// <returns>The task responsible to remove obsolete RMAN data</returns>
        Task StartDeleteObsolete(RmanArguments rmanArguments);
    }

    /// <summary>
    /// Defines an IRrcRollbackManagementAgentClient
    /// </summary>
    public interface IRrcRollbackManagementAgentClient
    {
        /// <summary>
        /// Resets the connection to the Web Service
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Fixes bootable the target machine in RRC Rollback
        /// </summary>
        /// <param name="fixBootRequest">Metadata and information for fixing boot</param>
        void FixBootable(FixBootRequest fixBootRequest);

        /// <summary>
        /// Fixes bootable the target machine in RRC Rollback
        /// </summary>
        /// <param name="fixBootRequest">Metadata and information for fixing boot</param>
        /// <returns>The actual task responsible to start the FixBootable process</returns>
        Task StartFixBootable(FixBootRequest fixBootRequest);
    }

    /// <summary>
    /// Defines an IRollbackManagementAgentClient
    /// </summary>
    public interface IRollbackManagementAgentClient
    {
        /// <summary>
        /// Resets the connection to the Web Service.
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Gets mount status withing rollback.
        /// </summary>
        /// <returns>The actual rollback mount status</returns>
        RollbackMountDismountStatus GetRollbackMountDismountStatus();

        /// <summary>
        /// Gets mount status withing rollback.
        /// </summary>
        /// <returns>The task responsible to return the actual rollback mount status</returns>
        Task<RollbackMountDismountStatus> StartGetRollbackMountDismountStatus();

        /// <summary>
        /// Gets mount status withing rollback.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available).</param>
        /// <returns>The actual rollback mount status</returns>
        CachedResponse<RollbackMountDismountStatus> CachedGetRollbackMountDismountStatus(string knownETag);

        /// <summary>
        /// Gets mount status withing rollback.
        /// </summary>
        /// <param name="knownETag">Tag obtained from the previous request to this url (if available).</param>
        /// <returns>The task that's responsible to return the actual rollback mount status</returns>
        Task<CachedResponse<RollbackMountDismountStatus>> StartCachedGetRollbackMountDismountStatus(string knownETag);

        /// <summary>
        /// Starts Rollback.
        /// </summary>
        /// <param name="request">The rollback start request object</param>
        void StartRollback(StartRollbackRequest request);

        /// <summary>
        /// Starts Rollback.
        /// </summary>
        /// <param name="request">The rollback start request object</param>
        /// <returns>The actual task responsible to start the rollback process</returns>
        Task StartStartRollback(StartRollbackRequest request);

        /// <summary>
        /// Cancels Rollback.
        /// </summary>
        void CancelRollback();

        /// <summary>
        /// Cancels Rollback.
        /// </summary>
        /// <returns>The actual task responsible to cancel the rollback process</returns>
        Task StartCancelRollback();

        /// <summary>
        /// Partitions disks as described by the request and returns the agent's response. This is
        /// the blocking form, and unlike most calls in this interface it has no cached form.
        /// </summary>
        PartitionResponse PartitionDisks(PartitionRequest request);
        /// <summary>
        /// Task-based form of PartitionDisks. The fully qualified System.Threading.Tasks.Task is
        /// the same Task type used by the other Start methods, so callers treat it the same way.
        /// </summary>
        System.Threading.Tasks.Task<PartitionResponse> StartPartitionDisks(PartitionRequest request);

        /// <summary>
        /// Starts asynchronous mounting.
        /// </summary>
        /// <param name="remountDatabases">The database names</param>
        void StartMounting(RemountDatabases remountDatabases);

        /// <summary>
        /// Starts asynchronous mounting.
        /// </summary>
        /// <param name="remountDatabases">The database names</param>
        /// <returns>The actual task responsible of performing the remounting of the dbs</returns>
        Task StartStartMounting(RemountDatabases remountDatabases);

        /// <summary>
        /// Starts asynchronous dismounting.
        /// </summary>
        /// <param name="remountDatabases">The database names</param>
        void StartDismounting(RemountDatabases remountDatabases);

        /// <summary>
        /// Starts asynchronous dismounting.
        /// </summary>
        /// <param name="remountDatabases">The database names</param>
        /// <returns>The actual task responsible of performing the dismounting of the dbs</returns>
        Task StartStartDismounting(RemountDatabases remountDatabases);		

      /// <summary>
        /// Determinate the Replay Engine Address if the engine is using DHCP to acquire a dynamic address
        /// </summary>
        void DeterminateAutomaticallyAcquiringReplayEngineAddress();

        /// <summary>
        /// Determinate the Replay Engine Address if the engine is using DHCP to acquire a dynamic address
        /// </summary>
        /// <returns>The task responsible to determinate the automatically acquiring replay engine address</returns>
        Task StartDeterminateAutomaticallyAcquiringReplayEngineAddress();
    }

    /// <summary>
    /// Defines an IPowerShellManagementAgentClient
    /// </summary>
    public interface IPowerShellManagementAgentClient
    {
        /// <summary>
        /// Resets the connection to the Web Service.
        /// </summary>
        void ResetConnection();
        #region RunPowerShellScript
        
        /// <summary>
        /// Runs the PowerShell script. 
        /// </summary>
        /// <param name="request">Contains all the information necessary to execute the script.</param>
        void RunPowerShellScriptFromFile(RunPowerShellScriptRequest request);

        /// <summary>
        /// Runs the PowerShell script asynchronously. 
        /// </summary>
        /// <param name="request">Contains all the information necessary to execute the script.</param>
        /// <returns>The actual task responsible to start the RunPowerShellScriptFromFile process</returns>
        Task StartRunPowerShellScriptFromFile(RunPowerShellScriptRequest request);

        #endregion
    }
    #endregion
}
