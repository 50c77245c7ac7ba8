namespace Replay.Core.Contracts.Export
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using Replay.Common.Contracts.Cloud;
    using Replay.Common.Contracts.Cloud.Credentials;
    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.Contracts.Metadata;
    using Replay.Common.Contracts.Virtualization;
    using Replay.Common.Contracts.Virtualization.ESXi;
    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.Common.Contracts.WmiApi.Environment;
    using Replay.Core.Contracts.Agents;
    using Replay.Core.Contracts.RecoveryPoints;
    using Replay.ServiceHost.Contracts.Hosting;
    using WCFClientBase;

    /// <summary>
    /// Provides management functionality for the VM export process
    /// </summary>
    [ServiceContract(Namespace = "http://backupvendor.example/management/api/2010/05")]
    [ManagementService("export/schedule/")]
    [Description(
        "This interface allows working with the VM export scheduler. Through this interface, the Agent export configuration can be retrieved (for all agents), set, and deleted for an Agent." +
        " In addition, an export can be forced, Agent export status can be queried, and various settings related to exporting can be validated via this interface.")]
    public interface IExportSchedulerManagement
    {
        /// <summary>
        /// Gets the vSphere information.
        /// </summary>
        /// <param name="info">The virtual machine location.</param>
        /// <returns>The information about vSphere server.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "vsphere/info")]
        [Description("Retrieves the details about a VSphere server for UI functionality.")]
        [FaultContract(typeof(ServerError))]
        EsxServerSummary GetVSphereServerInformation(EsxServerSummaryRequest info);

        /// <summary>
        /// Gets the vCenter subfolders.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The information about vSphere server.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "vcenter/subfolders")]
        [Description("Retrieves subfolders of a VMware vCenter.")]
        [FaultContract(typeof(ServerError))]
        EsxFolderSummaryCollection GetVCenterSubfolders(VSphere.FindEsxFolderRequest request);

        /// <summary>
        /// Gets the export configuration for the given agent
        /// </summary>
        /// <param name="agentId">The agent identifier</param>
        /// <returns>export configuration</returns>
        [WebGet(UriTemplate = "{agentId}/pgs")]
        [Description("Gets the export configuration for the agent.")]
        [FaultContract(typeof(ServerError))]
        AgentExportConfiguration GetAgentExportConfiguration(string agentId);

        /// <summary>
        /// Gets the export configuration for every agent
        /// </summary>
        /// <returns>the export configuration for every agent</returns>
        [WebGet(UriTemplate = "agents/allExportConfig")]
        [Description("Gets the export configuration for the agent.")]
        [FaultContract(typeof(ServerError))]
        AgentExportConfigurationCollection GetAllAgentsExportConfiguration();

        /// <summary>
        /// Gets the export status for the given agent
        /// </summary>
        /// <param name="agentIds">AgentIdsCollection</param>
        /// <returns>export status</returns>
        [WebInvoke(Method = "POST", UriTemplate = "virtualstandbys/targets")]
        [Description("Gets current status of virtual machine created by virtual standby and status of hypervisor on which the virtual machine is located")]
        [FaultContract(typeof(ServerError))]
        VirtualStandbyTarget.VirtualStandbyTargetStatusCollection GetAgentVirtualStandbyTargetStatus(StringCollection agentIds);

        /// <summary>
        /// Starts virtual machine
        /// </summary>
        /// <param name="location">The virtual machine location</param>
        [WebInvoke(Method = "POST", UriTemplate = "virtualstandbys/startvm")]
        [Description("Starts virtual machine defined by the export configuration")]
        [FaultContract(typeof(ServerError))]
        void StartVirtualMachine(VirtualMachineLocation location);

        /// <summary>
        /// Stops virtual machine
        /// </summary>
        /// <param name="location">The virtual machine location</param>
        [WebInvoke(Method = "POST", UriTemplate = "virtualstandbys/stopvm")]
        [Description("Stops virtual machine defined by the export configuration")]
        [FaultContract(typeof(ServerError))]
        void StopVirtualMachine(VirtualMachineLocation location);

        /// <summary>
        /// Gets available network switches on virtual standby target virtual machine
        /// </summary>
        /// <param name="location">The virtual machine location</param>
        /// <returns>Available network switches</returns>
        [WebInvoke(Method = "POST", UriTemplate = "virtualstandbys/networkswitches")]
        [Description("Retrieves a list of network switches available on virtual standby target virtual machine")]
        [FaultContract(typeof(ServerError))]
        VirtualStandbyTarget.VirtualMachineSwitchCollection GetAgentVirtualStandbyNetworkSwitches(VirtualMachineLocation location);

        /// <summary>
        /// Gets available network adapters on virtual standby target virtual machine
        /// </summary>
        /// <param name="location">The virtual machine location</param>
        /// <returns>Available network adapters</returns>
        [WebInvoke(Method = "POST", UriTemplate = "virtualstandbys/networkadapters")]
        [Description("Retrieves a list of network adapters available on virtual standby target virtual machine")]
        [FaultContract(typeof(ServerError))]
        VirtualStandbyTarget.VirtualMachineNetworkAdapterCollection GetAgentVirtualStandbyNetworkAdapters(VirtualMachineLocation location);

        /// <summary>
        /// Creates virtual machine network adapter on specified switch
        /// </summary>
        /// <param name="request">Target switch and target virtual machine configuration</param>
        [WebInvoke(Method = "POST", UriTemplate = "virtualstandbys/createadapter")]
        [Description("Creates a new virtual machine network adapter on specified switch")]
        [FaultContract(typeof(ServerError))]
        void CreateAgentVirtualStandbyNetworkAdapter(VirtualStandbyTarget.VirtualMachineNetworkAdapterRequest request);

        /// <summary>
        /// Updates the export configuration for the given agent
        /// </summary>
        /// <param name="agentId">The agent identifier</param>
        /// <param name="exportConfiguration">export configuration</param>
        [WebInvoke(Method = "PUT", UriTemplate = "{agentId}/pgs")]
        [Description("Sets the export configuration for the agent.")]
        [FaultContract(typeof(ServerError))]
        void SetAgentExportConfiguration(string agentId, AgentExportConfiguration exportConfiguration);

        /// <summary>
        /// Deletes the export configuration for the given agent
        /// </summary>
        /// <param name="agentId">The agent identifier</param>
        [WebInvoke(Method = "DELETE", UriTemplate = "{agentId}/pgs")]
        [Description("Deletes the export configuration for the agent.")]
        [FaultContract(typeof(ServerError))]
        void DeleteAgentExportConfiguration(string agentId);

        /// <summary>
        /// Attempts to immediately start VM export of the specified recovery point
        /// </summary>
        /// <param name="agentId">The agent identifier</param>
        /// <param name="request">ForceExportRequest</param>
        /// <returns>VM export job identifier (if export job is created)</returns>
        [WebInvoke(Method = "POST", UriTemplate = "{agentId}/export")]
        [Description(
            "Immediately starts VM export of a recovery point which corresponds to specified agent." +
            " The recovery point and resulting VM type (Workstation, EC2 or ESXi) should be specified in the request instance.")]
        [FaultContract(typeof(ServerError))]
        Guid ForceExport(string agentId, ForceExportRequest request);

        /// <summary>
        /// Attempts to immediately start VM export from cloud recovery point
        /// </summary>
        /// <param name="request">CloudExportJobRequest</param>
        /// <returns>VM export job identifier (if export job is created)</returns>
        [WebInvoke(Method = "POST", UriTemplate = "cloudexport")]
        [Description(
            "Immediately starts VM export of a cloud recovery point which corresponds to specified agent." +
            " The recovery point and resulting VM type (Workstation, EC2 or ESXi) should be specified in the request instance.")]
        [FaultContract(typeof(ServerError))]
        Guid ForceExportFromCloud(CloudExportJobRequest request);

        /// <summary>
        /// Attempts to immediately start VM exports for the specified protected machines
        /// </summary>
        /// <param name="agents">Agent identifiers</param>
        [WebInvoke(Method = "POST", UriTemplate = "force/virtualstandbys")]
        [Description("Attempts to immediately start VM exports for the specified protected machines. Will try to start each export separately and in case of failure an event will be generated")]
        [FaultContract(typeof(ServerError))]
        void ForceMultipleExports(AgentIdsCollection agents);

        /// <summary>
        /// Gets the status of the export engine for every agent (protected machine) on the Core for which Virtual Standby is enabled.
        /// </summary>
        [WebGet(UriTemplate = "agents/all")]
        [Description("Gets a summary of the export status for every agent on the core for which Virtual Standby is enabled.")]
        [FaultContract(typeof(ServerError))]
        AgentExportStatusInfoCollection GetAllAgentsExportStatus();

        /// <summary>
        /// Gets the status of the export engine for every agent (protected machine) on the Core.
        /// </summary>
        [WebGet(UriTemplate = "agents/alladhoc")]
        [Description("Gets a summary of the export status for every agent on the core. Includes AdHoc exports and Virtual Standby exports.")]
        [FaultContract(typeof(ServerError))]
        AgentExportStatusInfoCollection GetAllAgentsExportStatusWithAdHoc();

        /// <summary>
        /// Gets the status of the export engine for every agent (protected machine) in the given group for which Virtual Standby is enabled.
        /// </summary>
        /// <param name="groupId">Identifier of the group machines to get the status of.</param>
        [WebGet(UriTemplate = "groups/{groupId}/all")]
        [Description("Gets a summary of the export status for every agent in the given group for which Virtual Standby is enabled.")]
        [FaultContract(typeof(ServerError))]
        AgentExportStatusInfoCollection GetGroupAgentsExportStatus(string groupId);

        /// <summary>
        /// Validates that the given credentials are valid.
        /// Note: throws an error if the credentials are invalid.
        /// </summary>
        /// <param name="credentials">AmazonCredentials</param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "ec2/validate")]
        [Description("Validates an EC2 credential.")]
        [FaultContract(typeof(ServerError))]
        bool ValidateEC2Credentials(AmazonCredentials credentials);

        /// <summary>
        /// Validates that the given Hyper-V credentials are valid.
        /// </summary>
        /// <param name="credentials">The HyperVCredential object.</param>
        [WebInvoke(Method = "POST", UriTemplate = "hyperv/credentials")]
        [Description("Validates an Hyper-V credentials.")]
        [FaultContract(typeof(ServerError))]
        void ValidateHyperVCredentials(HyperVCredential credentials);

        /// <summary>
        /// Gets HyperV capabilities.
        /// </summary>
        /// <param name="credentials">The HyperV credential object.</param>
        /// <returns>HyperV capabilities.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "hyperv/capabilities")]
        [Description("Gets Hyper-V capabilities.")]
        [FaultContract(typeof(ServerError))]
        HyperVCapabilities GetHyperVCapabilities(HyperVCredential credentials);

        /// <summary>
        /// Gets Esx capabilities.
        /// </summary>
        /// <param name="location">WMware Esx virtual machine location</param>
        /// <param name="agentId">Agent id</param>
        /// <param name="recoveryPointId">Recovery point Id</param>
        /// <returns>Esx capabilities.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "esx/capabilities?agentId={agentId}&recoveryPointId={recoveryPointId}")]
        [Description("Gets Esx capabilities.")]
        [FaultContract(typeof(ServerError))]
        EsxCapabilities GetEsxCapabilities(VmwareEsxVirtualMachineLocation location, string agentId, string recoveryPointId);

        /// <summary>
        /// Validates that the Hyper-V role is installed.
        /// </summary>
        /// <param name="credentials">The HyperVCredential object.</param>
        [WebInvoke(Method = "POST", UriTemplate = "hyperv/role")]
        [Description("Validates Hyper-V credentials.")]
        [FaultContract(typeof(ServerError))]
        void ValidateHyperVRoleIsInstalled(HyperVCredential credentials);

        /// <summary>
        /// Validates that the disk is readable.
        /// </summary>
        /// <param name="path">disk path</param>
        /// <param name="credentials">The HyperVCredential object.</param>
        [WebInvoke(Method = "POST", UriTemplate = "hyperv/location/{path}")]
        [Description("Validates Hyper-V disk exists.")]
        [FaultContract(typeof(ServerError))]
        void ValidateHyperVDiskExists(string path, HyperVCredential credentials);

        /// <summary>
        /// Validates that the agent has UEFI partition.
        /// </summary>
        /// <param name="agentId">Id of the agent that needs to be validated.</param>
        [WebInvoke(Method = "POST", UriTemplate = "hyperv/validateUefiByAgent/{agentId}")]
        [Description("Validates if this machine has UEFI partition")]
        [FaultContract(typeof(ServerError))]
        void ValidateHyperVUefiPartitionByAgentId(string agentId, HyperVCredential credentials);

        /// <summary>
        /// Validates that the recovery points have UEFI partition.
        /// </summary>
        /// <param name="descriptor">The descriptor with the recovery point id and planid.</param>
        [WebInvoke(Method = "POST", UriTemplate = "hyperv/validateUefiByRecoveryPoints")]
        [Description("Validates if this machine has UEFI partition")]
        [FaultContract(typeof(ServerError))]
        void ValidateHyperVUefiPartitionByRecoveryPointId(HyperVRecoveryPointDescriptor descriptor);

        /// <summary>
        /// Validates if the virtual machine configuration files export supported for target location.
        /// </summary>
        /// <param name="agentId">Agent id string</param>
        /// <param name="recoveryPointId">Recovery point Id</param>
        /// <param name="location">Target location</param>
        [WebInvoke(Method = "POST", UriTemplate = "configurationFiles/{agentId}/{recoveryPointId}/validate")]
        [Description("Validates if virtual machine configuration files export supported for target location.")]
        [FaultContract(typeof(ServerError))]
        void ValidateVirtualMachineConfigurationFiles(string agentId, string recoveryPointId, VirtualMachineLocation location);

        /// <summary>
        /// Validates that the given VirtualBox credentials are valid.
        /// </summary>
        /// <param name="credential">The LinuxCredential object.</param>
        [WebInvoke(Method = "POST", UriTemplate = "vbox/credentials")]
        [Description("Validates VirtualBox credentials.")]
        [FaultContract(typeof(ServerError))]
        void ValidateRemoteLinuxMachineCredentials(LinuxCredential credential);

        /// <summary>
        /// Validates that the given Windows credentials are valid.
        /// </summary>
        /// <param name="path">UNC path</param>
        /// <param name="userName">UserName</param>
        [WebInvoke(Method = "POST", UriTemplate = "vbox/wincredentials/{path}/{userName}")]
        [Description("Validates VirtualBox Windows credentials by UserName.")]
        [FaultContract(typeof(ServerError))]
        void ValidateWindowsMachineCredentials(string path, string userName);

        /// <summary>
        /// Validates that the given Windows credentials are valid.
        /// </summary>
        /// <param name="path">UNC path</param>
        /// <param name="credentials">Credentials</param>
        [WebInvoke(Method = "POST", UriTemplate = "vbox/wincredentials/{path}")]
        [Description("Validates VirtualBox Windows credentials by UserName or CredentialsAccountId.")]
        [FaultContract(typeof(ServerError))]
        void ValidateVirtualBoxWindowsMachineCredentials(string path, BaseCredentials credentials);

        /// <summary>
        /// Validates that the machine has VirtualBox installed.
        /// </summary>
        /// <param name="location">The virtual machine location.</param>
        [WebInvoke(Method = "POST", UriTemplate = "vbox/installed")]
        [Description("Validates VirtualBox is installed on local/remote machine")]
        [FaultContract(typeof(ServerError))]
        void ValidateVirtualBoxInstalled(VirtualBoxVirtualMachineLocation location);

        /// <summary>
        /// Validates the UNC share path.
        /// </summary>
        /// <param name="networkLocation">The network location path.</param>
        [WebInvoke(Method = "POST", UriTemplate = "uncshare/validate")]
        [Description("Validates a UNC share path.")]
        [FaultContract(typeof(ServerError))]
        ulong GetFreeSpaceOnNetworkShare(VirtualMachineLocation networkLocation);

        /// <summary>
        /// Validates virtual machine location
        /// </summary>
        /// <param name="networkLocation">virtual machine location</param>
        [WebInvoke(Method = "POST", UriTemplate = "vm/location/validate")]
        [Description("Validates location for virtual machine")]
        [FaultContract(typeof(ServerError))]
        void ValidateExportLocation(VirtualMachineLocation networkLocation);

        /// <summary>
        /// Validate selected ram for virtual machine
        /// </summary>
        /// <param name="agentExportConfiguration">agent export configuration.</param>
        [WebInvoke(Method = "POST", UriTemplate = "vm/ram/validate")]
        [Description("Validates memory size for virtual machine")]
        [FaultContract(typeof(ServerError))]
        void ValidateExportingAgentRam(AgentExportConfiguration agentExportConfiguration);

        /// <summary>
        /// Validates the count of CPU.
        /// </summary>
        /// <param name="agentExportConfiguration">The agent export configuration.</param>
        [WebInvoke(Method = "POST", UriTemplate = "vm/cpu/validate")]
        [Description("Validates cpu configuration for virtual machine")]
        [FaultContract(typeof(ServerError))]
        void ValidateExportingAgentCpuCount(AgentExportConfiguration agentExportConfiguration);

        /// <summary>
        /// Validates virtual machine location
        /// </summary>
        /// <param name="recoveryPointExportInfo">Allows to validate virtual disks for the system volume.</param>
        [WebInvoke(Method = "POST", UriTemplate = "systemvolume/location/validate")]
        [Description("Validates location for virtual machine")]
        [FaultContract(typeof(ServerError))]
        void ValidateSystemVolumeDiskLocation(RecoveryPointExportInfo recoveryPointExportInfo);

        /// <summary>
        /// Checks if protected machine has storage pools.
        /// </summary>
        /// <param name="agentId">Agent id</param>
        [WebInvoke(Method = "POST", UriTemplate = "storagepool/{agentId}")]
        [Description("Validates whether Storage Pool feature was enabled on the protected machine")]
        [FaultContract(typeof(ServerError))]
        void ValidateStoragePoolSettings(string agentId);

        /// <summary>
        /// Validates whether target VM configuration has UEFI support
        /// </summary>
        /// <param name="descriptor">The recovery point descriptor.</param>
        [WebInvoke(Method = "POST", UriTemplate = "vbox/uefi/validaterecoverypoint")]
        [Description("Validates whether target VM configuration has UEFI support")]
        [FaultContract(typeof(ServerError))]
        void ValidateVirtualBoxUefiPartition(RecoveryPointDescriptor descriptor);

        /// <summary>
        /// Validates bootability of the exported CentOs-based virtual machine.
        /// </summary>
        /// <param name="targetType">Target virtual machine type.</param>
        /// <param name="recoveryPointExportInfo">Allows to validate virtual disks for the system volume.</param>
        [WebInvoke(Method = "POST", UriTemplate = "linux/bootability/validate/{targetType}")]
        [Description("Validates bootability of the exported CentOs-based virtual machine")]
        [FaultContract(typeof(ServerError))]
        void ValidateLinuxBootability(string targetType, RecoveryPointExportInfo recoveryPointExportInfo);

        /// <summary>
        /// Validates machine settings.
        /// </summary>
        /// <param name="recoveryPointExportInfo">Allows to validate virtual disks for the system volume.</param>
        [WebInvoke(Method = "POST", UriTemplate = "vm/settings/validate")]
        [Description("Validates virtual machine settings")]
        [FaultContract(typeof(ServerError))]
        void ValidateMachineSettings(RecoveryPointExportInfo recoveryPointExportInfo);

        /// <summary>
        /// Validates whether the target virtualization type supports nested virtualization.
        /// </summary>
        /// <param name="recoveryPointExportInfo">Allows to validate virtual disks for the system volume.</param>
        [WebInvoke(Method = "POST", UriTemplate = "hyperv/bootability/validate")]
        [Description("Validates if target virtualization type supports nested virtualization")]
        [FaultContract(typeof(ServerError))]
        void ValidateHyperVBootability(RecoveryPointExportInfo recoveryPointExportInfo);

        /// <summary>
        /// Validate for selected volumes.
        /// </summary>
        /// <param name="recoveryPointExportInfo">The recovery point export info.</param>
        [WebInvoke(Method = "POST", UriTemplate = "exportvolumes/validate")]
        [Description("Validate selected volumes for export.")]
        [FaultContract(typeof(ServerError))]
        void ValidateSelectedVolumes(RecoveryPointExportInfo recoveryPointExportInfo);

        /// <summary>
        /// Attempts to immediately start VM export with deploy of the specified recovery point
        /// </summary>
        /// <param name="request">ForceExportRequest with deploy</param>
        /// <returns>VM export job identifier (if export job is created)</returns>
        [WebInvoke(Method = "POST", UriTemplate = "force/exportwithdeploy")]
        [Description(
            "Immediately starts VM export with deploy of a recovery point which corresponds to specified agent." +
            " The recovery point and resulting VM type (Workstation, EC2 or ESXi) should be specified in the request instance.")]
        [FaultContract(typeof(ServerError))]
        ForceExportWithDeployResponse ForceExportWithDeploy(ForceExportWithDeployRequest request);

        /// <summary>
        /// Cancels the export of the recovery point identified by recovery manifest.
        /// </summary>
        /// <param name="agentId">The agent identifier.</param>
        [WebInvoke(Method = "POST", UriTemplate = "{agentId}/cancelexports")]
        [Description("Cancels the export configuration for the agent")]
        [FaultContract(typeof(ServerError))]
        void CancelScheduledExports(string agentId);

        /// <summary>
        /// Checks the existence of export files in Azure.
        /// </summary>
        /// <param name="agentId">Protected machine's agent identifier.</param>
        /// <returns><c>true</c> - export files exist, <c>false</c> - otherwise.</returns>
        [WebInvoke(UriTemplate = "{agentId}/checkAzureExportFilesExist", Method = "POST")]
        [Description("Checks the existence of export files in Azure.")]
        [FaultContract(typeof(ServerError))]
        bool CheckAzureExportFilesExist(string agentId);

        /// <summary>
        /// Cleans up Azure containers where all files for the protected machine are exported.
        /// </summary>
        /// <param name="agentId">Protected machine's agent identifier.</param>
        [WebInvoke(UriTemplate = "{agentId}/clearAzureExportFiles", Method = "POST")]
        [Description("Cleans up a Azure location of exported files.")]
        [FaultContract(typeof(ServerError))]
        void ClearAzureExportFiles(string agentId);

        /// <summary>
        /// Sets virtual standby paused.
        /// </summary>
        /// <param name="agentId">Agent id</param>
        [WebInvoke(UriTemplate = "{agentId}/setvirtualstandbypaused", Method = "POST")]
        [Description("Sets agent virtual standby paused.")]
        [FaultContract(typeof(ServerError))]
        void SetAgentVirtualStandbyPaused(string agentId);

        /// <summary>
        /// Sets virtual standby resumed.
        /// </summary>
        /// <param name="agentId">Agent id</param>
        [WebInvoke(UriTemplate = "{agentId}/setvirtualstandbyresumed", Method = "POST")]
        [Description("Sets agent virtual standby resumed.")]
        [FaultContract(typeof(ServerError))]
        void SetAgentVirtualStandbyResumed(string agentId);

        /// <summary>
        /// Get virtual standby retry mark
        /// </summary>
        /// <param name="agentId">Agent</param>
        /// <returns>Mark obtained</returns>
        [WebInvoke(UriTemplate = "hyperv/IsVirtualStandbyDiskTypeChangeAllowed/{agentId}", Method = "POST")]
        [Description("Get virtual standby retry mark")]
        [FaultContract(typeof(ServerError))]
        bool IsVirtualStandbyDiskTypeChangeAllowed(string agentId);
    }
}
