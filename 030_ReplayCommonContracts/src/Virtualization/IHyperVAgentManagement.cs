using System;
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.Appliance.Virtual.StorageMetadata;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Common.Contracts.Virtualization
{
    /// <summary>
    /// Contract for Hyper-V Agent intractions. With this contract Replay Server and Hyper-V agent share common operations. This 
    /// operations are mainly create, delete, find and update Hyper-V Virtual Machines.
    /// </summary>
    /// <seealso cref="Replay.Common.Contracts.Virtualization" />
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("hypervagent/")]
    [Description("This interface allows interacting with a running HyperV Agent. Through this interface, virtual machines can be retrieved, created, or deleted. In addition, various settings of a specified virtual machine can be modified via this interface.")]
    public interface IHyperVAgentManagement
    {
        /// <summary>
        /// Verifies the connection to the Hyper-V Agent.
        /// </summary>
        /// <returns>True if the connection to the Hyper-V Agent is successfully; otherwise, false.</returns>
        [WebGet(UriTemplate = "connect")]
        [Description("Verifies connection to the running HyperV Agent")]
        [FaultContract(typeof(ServerError))]
        bool VerifyConnection();

        /// <summary>
        /// Gets the collection of available virtual network adapters on the Hyper-V server for the specified virtual machine.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        /// <returns>Collection of virtual network adapters.</returns>
        [WebGet(UriTemplate = "{virtualMachineId}/availablevirtualnetworks")]
        [Description("Gets a list of virtual network adapters on Hyper-V server available for a virtual machine")]
        [FaultContract(typeof(ServerError))]
        VirtualNetworksCollection GetAvailableVirtualNetworks(string virtualMachineId);

        /// <summary>
        /// Gets an already exists virtual machine or creates a new virtual machine for the specified virtual machine.
        /// </summary>
        /// <param Name="hyperVVirtualMachineRequest">The virtual machine identifier.</param>
        /// <returns>Base name of the virtual machine. If virtual machine is found, the method returns it otherwise it generates a new name for the virtual machine based on the specified virtual machine identifier.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "getOrCreate")]
        [Description("Gets or creates virtual machine specified in request parameter")]
        [FaultContract(typeof(ServerError))]
        HyperVVirtualMachineResponse GetOrCreateVirtualMachineAndAttach(HyperVVirtualMachineRequest hyperVVirtualMachineRequest);

        /// <summary>
        /// Attaches to existing virtual machine. Virtual machine is found based on the OEM information attached to the machine.
        /// </summary>
        /// <param Name="hyperVVirtualMachineRequest">The virtual machine identifier.</param>
        /// <returns>Base name of the virtual machine.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "attachToExistingVirtualMachine")]
        [Description("Gets virtual machine identified by bios serial number")]
        [FaultContract(typeof(ServerError))]
        HyperVVirtualMachineResponse AttachToExistingVirtualMachine(HyperVVirtualMachineRequest hyperVVirtualMachineRequest);

        /// <summary>
        /// Deletes the current virtual machine. The delete procedure also releases all resources held by the Hyper-V Agent.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        [WebInvoke(Method = "DELETE", UriTemplate = "existent/{virtualMachineId}")]
        [Description("Deletes current virtual machine and detaches from it")]
        [FaultContract(typeof(ServerError))]
        void DeleteVirtualMachine(String virtualMachineId);

        /// <summary>
        /// Renames the current virtual machine.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        /// <param Name="newVirtualMachineName">The virtual machine's new name.</param>
        [WebInvoke(Method = "PUT", UriTemplate = "{virtualMachineId}/newname/{newVirtualMachineName}")]
        [Description("Renames current virtual machine")]
        [FaultContract(typeof(ServerError))]
        void RenameVirtualMachine(String virtualMachineId, string newVirtualMachineName);

        /// <summary>
        /// Gets the name of the current virtual machine.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        /// <returns>Name of the virtual machine.</returns>
        [WebGet(UriTemplate = "{virtualMachineId}/name")]
        [Description("Gets name of current virtual machine")]
        [FaultContract(typeof(ServerError))]
        string GetVirtualMachineName(String virtualMachineId);

        /// <summary>
        /// Changes the amount of RAM of the current virtual machine.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        /// <param Name="ramValue">The new amount of RAM.</param>
        [WebInvoke(Method = "PUT", UriTemplate = "{virtualMachineId}/ram/{ramValue}")]
        [Description("Changes amount of RAM in current virtual machine")]
        [FaultContract(typeof(ServerError))]
        void SetRamMegabytes(string virtualMachineId, string ramValue);

        /// <summary>
        /// Changes the number of virtual CPUs of the current virtual machine.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        /// <param Name="processorCount">The new number of CPUs.</param>
        [WebInvoke(Method = "PUT", UriTemplate = "{virtualMachineId}/cpu/{processorCount}")]
        [Description("Changes number of virtual CPUs in current virtual machine")]
        [FaultContract(typeof(ServerError))]
        void SetProcessorCount(string virtualMachineId, string processorCount);

        /// <summary>
        /// Updates the asset tag for the specified VM.
        /// </summary>
        /// <param Name="virtualMachineId">The identifier of the virtual machine.</param>
        /// <param Name="assetTag">The asset tag.</param>
        [WebInvoke(Method = "PUT", UriTemplate = "{virtualMachineId}/assetTag/{assetTag}")]
        [Description("Changes asset tag for the current virtual machine")]
        [FaultContract(typeof(ServerError))]
        void SetAssetTag(string virtualMachineId, string assetTag);

        /// <summary>
        /// Gets the maximum number of virtual CPUs that attached to the current virtual machine.
        /// </summary>
        /// <param Name="operatingSystemFamily">The operating system family.</param>
        /// <returns Name="int">The Maximum number of the CPUs.</returns>
        [WebGet(UriTemplate = "cpu/{operatingSystemFamily}")]
        [Description("Gets the maximum number of virtual CPUs that could be attached to virtual machine")]
        [FaultContract(typeof(ServerError))]
        int GetMaximumProcessorCount(string operatingSystemFamily);

        /// <summary>
        /// Adds a new network adapter to the current virtual machine.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        /// <param Name="networkAdapterName">The name of the network adapter to add.</param>
        [WebInvoke(Method = "PUT", UriTemplate = "{virtualMachineId}/nic/{networkAdapterName}")]
        [Description("Adds new network adapter to current virtual machine")]
        [FaultContract(typeof(ServerError))]
        void AddNetworkAdapter(String virtualMachineId, String networkAdapterName);

        /// <summary>
        /// Adds a DVD drive to the current virtual machine.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        [WebInvoke(Method = "PUT", UriTemplate = "{virtualMachineId}/dvd")]
        [Description("Adds a DVD drive to current virtual machine")]
        [FaultContract(typeof(ServerError))]
        void AddDvdDrive(string virtualMachineId);

        /// <summary>
        /// Adds a ISO image to DVD drive. If the DVD drive doesn't exist - will create it.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        /// <param Name="isoPath">The path to the ISO image</param>
        [WebInvoke(Method = "PUT", UriTemplate = "{virtualMachineId}/iso/{isoPath}")]
        [Description("Adds an ISO image to a DVD drive. If DVD drive doesn't exist - creates it")]
        [FaultContract(typeof(ServerError))]
        void AddIsoImage(String virtualMachineId, String isoPath);

        /// <summary>
        /// Inserts the integration services setup disk in the virtual CD/DVD drive.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        [WebInvoke(Method = "PUT", UriTemplate = "{virtualMachineId}/integrationservices")]
        [Description("Mounts the integration services setup disk")]
        [FaultContract(typeof(ServerError))]
        void InsertIntegrationServices(string virtualMachineId);

        /// <summary>
        /// Gets the collection of virtual disk attached to the current virtual machine.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        /// <returns>Collection of virtual disk attached to the current virtual machine.</returns>
        [WebGet(UriTemplate = "{virtualMachineId}/disks")]
        [Description("Gets a list of virtual disks currently attached to current virtual machine")]
        [FaultContract(typeof(ServerError))]
        VirtualDiskCollection GetVirtualDisks(String virtualMachineId);

        /// <summary>
        /// Attaches a virtual disk to the current virtual machine.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        /// <param Name="diskPath">The path to the virtual disk to be attached.</param>
        /// <param Name="storageController">The storage controller to attach to.</param>
        [WebInvoke(Method = "PUT", UriTemplate = "{virtualMachineId}/disks/{diskPath}/{storageController}")]
        [Description("Attaches a virtual disk to current virtual machine")]
        [FaultContract(typeof(ServerError))]
        void AttachVirtualDisk(string virtualMachineId, string diskPath, string storageController);

        /// <summary>
        /// Detaches a virtual disk from the current virtual machine.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        /// <param Name="diskPath">The path to the virtual disk to be detached.</param>
        [WebInvoke(Method = "DELETE", UriTemplate = "{virtualMachineId}/disks/{diskPath}")]
        [Description("Detaches a virtual disk from current virtual machine")]
        [FaultContract(typeof(ServerError))]
        void DetachVirtualDisk(string virtualMachineId, string diskPath);

        /// <summary>
        /// Tells the Hyper-V agent to finish the session with the virtual machine.
        /// </summary>
        /// <returns>End session result.</returns>
        [WebInvoke(Method = "DELETE", UriTemplate = "{virtualMachineId}/endsession")]
        [Description("Tells Hyper-V Agent to finish session with the virtual machine")]
        [FaultContract(typeof(ServerError))]
        bool EndSession(string virtualMachineId);

        /// <summary>
        /// Gets the snapshots count for virtual machine.
        /// </summary>
        /// <param name="virtualMachineId">The virtual machine Id</param>
        /// <returns>Snapshots count</returns>
        [WebGet(UriTemplate = "{virtualMachineId}/getSnapshotsCount")]
        [Description("Get the count of snapshots for virtual machine")]
        [FaultContract(typeof(ServerError))]
        int GetSnapshotsCount(string virtualMachineId);

        /// <summary>
        /// Indicates that the session for the specified machine is still being used and should not be terminated.
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        [WebInvoke(Method = "PUT", UriTemplate = "{virtualMachineId}/pingSession")]
        [Description("Indicates that session is still being used")]
        [FaultContract(typeof(ServerError))]
        void PingSession(string virtualMachineId);

        /// <summary>
        /// Gets hyper-V agent version.
        /// </summary>
        /// <returns>Version</returns>
        [WebGet(UriTemplate = "getVersion")]
        [Description("Gets hyper-V agent version")]
        [FaultContract(typeof(ServerError))]
        Version GetVersion();

        /// <summary>
        /// Check that specified file existed
        /// </summary>
        /// <param Name="path">Path to file</param>
        [WebGet(UriTemplate = "existFile/{path}")]
        [Description("Checks is specified file existed")]
        [FaultContract(typeof(ServerError))]
        bool ExistFile(string path);

        /// <summary>
        /// Deletes the specified file
        /// </summary>
        /// <param Name="path">Path to file</param>
        [WebInvoke(Method = "DELETE", UriTemplate = "deleteFile/{path}")]
        [Description("Deletes a specified file")]
        [FaultContract(typeof(ServerError))]
        void DeleteFile(string path);

        /// <summary>
        /// Gets virtual appliance disks summary
        /// </summary>
        /// <param Name="request">Request with parameters</param>
        /// <returns>Summary with required parameters</returns>
        [WebInvoke(Method = "POST", UriTemplate = "getVirtualApplianceDisksSummary")]
        [Description("Gets disks that are related to this virtual appliance")]
        [FaultContract(typeof(ServerError))]
        VirtualApplianceDisksInformationSummary GetVirtualApplianceDisksSummary(VirtualApplianceDisksInStorageLocationsRequest request);

        /// <summary>
        /// Gets free space on the disk
        /// </summary>
        /// <param Name="path">Path to the drive</param>
        /// <returns>Free space in bytes</returns>
        [WebInvoke(Method = "POST", UriTemplate = "getFreeSpace")]
        [Description("Gets free space on the disk")]
        [FaultContract(typeof(ServerError))]
        ulong GetFreeSpace(string path);

        /// <summary>
        /// Initialize data transfer session.
        /// Create file on the remote host. After that it's possible to transfer data via TransferData method.
        /// </summary>
        /// <param Name="target">Target file to be opened on remote host</param>
        /// <returns>Session id</returns>
        [WebInvoke(Method = "POST", UriTemplate = "initializeDataTransferSession/{target}")]
        [Description("Prepares a file on the remote host to receive data stream")]
        [FaultContract(typeof(ServerError))]
        Guid InitializeDataTransferSession(string target);

        /// <summary>
        /// Finalizes transfer session between agent and replay server.
        /// May be used to clean transferred data in case of error.
        /// </summary>
        /// <param Name="id">Session id</param>
        /// <param Name="deleteData">Should data be removed or not</param>
        [WebInvoke(Method = "POST", UriTemplate = "finalizeDataTransferSession/{id}/{deleteData}")]
        [Description("Signals to a remote host that data transfer is over. If needed, can delete data for failed transfers")]
        [FaultContract(typeof(ServerError))]
        void FinalizeDataTransferSession(string id, string deleteData);

        /// <summary>
        /// Writes a block of data in remote machine file.
        /// </summary>
        /// <param Name="id">Session id</param>
        /// <param Name="count">Amount of data to read from stream and write into file</param>
        /// <param Name="stream">Data stream with data to write</param>
        [WebInvoke(Method = "POST", UriTemplate = "transferData/{id}/{count}")]
        [Description("Writes a block of data to a file on the remote host. You need to open the session before sending data")]
        [FaultContract(typeof(ServerError))]
        void TransferData(string id, string count, [RequestStream]Stream stream);

        /// <summary>
        /// Rearranges boot order to virtual machine
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier.</param>
        [WebInvoke(Method = "POST", UriTemplate = "rearrangeBootOrder")]
        [Description("Changes the boot order for a Hyper-V virtual machine")]
        [FaultContract(typeof(ServerError))]
        void RearrangeBootOrder(string virtualMachineId);

        /// <summary>
        /// Gets virtual machine configuration setup status
        /// </summary>
        /// <param Name="virtualMachineId">The virtual machine identifier</param>
        [WebInvoke(Method = "POST", UriTemplate = "getConfigurationSetupStatus")]
        [Description("Gets virtual machine configuration setup status")]
        [FaultContract(typeof(ServerError))]
        ConfigurationSetupStatus GetConfigurationSetupStatus(string virtualMachineId);
    }
}
