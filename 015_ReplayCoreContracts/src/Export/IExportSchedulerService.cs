namespace Replay.Core.Contracts.Export
{
    using System;
    using System.Collections.Generic;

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
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// In-process counterpart of IExportSchedulerManagement. Agent identifiers arrive here as Guid
    /// values, and some calls take IAgent, while the web contract passes strings, so parsing
    /// happens before these methods are called. A few signatures differ from the web contract.
    /// SetAgentVirtualStandbyPaused takes one bool that serves both the pause and resume endpoints.
    /// CreateAgentVirtualStandbyNetworkAdapter takes the target location and switch as separate
    /// arguments instead of one request. ValidateLinuxBootability takes a VirtualMachineType rather
    /// than a string. ValidateHyperVUefiPartition takes credentials, a recovery point id and an
    /// agent id. GetAllAgentsExportConfiguration accepts an optional agent filter that defaults to
    /// null. Validators that return void have no result value, so the only way they can report a
    /// failed check is by throwing. ValidateEC2Credentials is documented to throw on invalid
    /// credentials even though it returns bool.
    /// </summary>
    public interface IExportSchedulerService : IBackupableService
    {
        /// <summary>
        /// Deletes the export configuration for the given agent
        /// </summary>
        /// <param name="agent">The agent</param>
        void DeleteAgentExportConfiguration(IAgent agent);

        /// <summary>
        /// Immediately forces an export for the given configuration
        /// </summary>
        /// <param name="agentId">The agent id</param>
        /// <param name="configuration">The agent export configuration.</param>
        /// <param name="recoveryPointIds">Recovery point identifiers.</param>
        /// <param name="keepUpdated"><c>true</c> to update instantly the previously exported VM with deltas. Otherwise, <c>false</c>.</param>
        /// <returns>VM export job identifier</returns>
        Guid ForceExportNow(Guid agentId, AgentExportConfiguration configuration, RecoveryPointIdsCollection recoveryPointIds, bool keepUpdated);

        /// <summary>
        /// Immediately forces an export from cloud for the given configuration
        /// </summary>
        /// <param name="request">CloudExportJobRequest</param>
        /// <returns>VM export job identifier</returns>
        Guid ForceExportNow(CloudExportJobRequest request);

        /// <summary>
        /// Immediately forces VM exports for the specified protected machines
        /// </summary>
        /// <param name="agents">Identifiers of the protected machines</param>
        void ForceMultipleExports(IList<Guid> agents);

        /// <summary>
        /// Validates that the given credentials are valid.
        /// Note: throws an error if the credentials are invalid.
        /// </summary>
        /// <param name="credentials">AmazonCredentials</param>
        /// <returns></returns>
        bool ValidateEC2Credentials(AmazonCredentials credentials);

        /// <summary>
        /// Validates the Hyper-V credentials.
        /// </summary>
        /// <param name="credentials">The Hyper-V credentials object.</param>
        void ValidateHyperVCredentials(HyperVCredential credentials);

        /// <summary>
        /// Gets Hyper-V hypervisor capabilities.
        /// </summary>
        /// <param name="credentials">The Hyper-V credentials object.</param>
        /// <returns>Hypervisor capabilities object.</returns>
        HyperVCapabilities GetHyperVCapabilities(HyperVCredential credentials);

        /// <summary>
        /// Gets ESX hypervisor capabilities.
        /// </summary>
        /// <param name="location">Location of the host.</param>
        /// <param name="agentId">Agent identifier.</param>
        /// <param name="recoveryPointId">Reocvery point identifier.</param>
        /// <returns>Hypervisor capabilities object.</returns>
        EsxCapabilities GetEsxCapabilities(VmwareEsxVirtualMachineLocation location, Guid agentId, string recoveryPointId);

        /// <summary>
        /// Validates that the Hyper-V role is installed.
        /// </summary>
        /// <param name="credentials">The Hyper-V credentials object.</param>
        void ValidateHyperVRoleIsInstalled(HyperVCredential credentials);

        /// <summary>
        /// Validates that the disk is readable.
        /// </summary>
        /// <param name="path">disk path</param>
        /// <param name="credentials">The Hyper-V credentials object.</param>
        void ValidateHyperVDiskExists(string path, HyperVCredential credentials);

        /// <summary>
        /// Validates remote machine credentials.
        /// </summary>
        /// <param name="credential"></param>
        void ValidateRemoteLinuxMachineCredentials(LinuxCredential credential);

        /// <summary>
        /// Validates remote machine credentials
        /// </summary>
        /// <param name="path">UNC path</param>
        /// <param name="userName">UserName</param>
        void ValidateWindowsMachineCredentials(string path, string userName);

        /// <summary>
        /// Validates remote machine credentials
        /// </summary>
        /// <param name="path">UNC path</param>
        /// <param name="credentials">Credentials</param>
        void ValidateWindowsMachineCredentials(string path, BaseCredentials credentials);

        /// <summary>
        /// Validates that the machine has VirtualBox installed.
        /// </summary>
        /// <param name="location">The virtual machine location.</param>
        void ValidateVirtualBoxInstalled(VirtualBoxVirtualMachineLocation location);

        /// <summary>
        /// Validates the UNC share path.
        /// </summary>
        /// <param name="networkLocation">The network location path.</param>
        /// <returns>Amount of free space</returns>
        ulong GetFreeSpaceOnNetworkShare(VirtualMachineLocation networkLocation);

        /// <summary>
        /// Validates virtual machine location
        /// </summary>
        /// <param name="location">virtual machine location</param>
        void ValidateExportLocation(VirtualMachineLocation location);

        /// <summary>
        /// Validates virtual machine export settings
        /// </summary>
        /// <param name="agentExportConfiguration">agentExportConfiguration</param>
        void ValidateExportingAgentRam(AgentExportConfiguration agentExportConfiguration);

        /// <summary>
        /// Validates the count of CPU.
        /// </summary>
        /// <param name="agentExportConfiguration">The agent export configuration.</param>
        void ValidateExportingAgentCpuCount(AgentExportConfiguration agentExportConfiguration);

        /// <summary>
        /// Validates virtual machine location
        /// </summary>
        /// <param name="recoveryPointExportInfo">Allows to validate virtual disks for the system volume.</param>
        void ValidateSystemVolumeDiskLocation(RecoveryPointExportInfo recoveryPointExportInfo);

        /// <summary>
        /// Checks if protected machine has storage pools.
        /// </summary>
        /// <param name="agentId">Agent id</param>
        void ValidateStoragePoolSettings(Guid agentId);

        /// <summary>
        /// Validates whether target VM configuration has UEFI support
        /// </summary>
        /// <param name="credentials">Credentials</param>
        /// <param name="recoveryPointId">Recovery Point</param>
        /// <param name="agentId">Agent id</param>
        void ValidateHyperVUefiPartition(HyperVCredential credentials, string recoveryPointId, Guid agentId);

        /// <summary>
        /// Validates whether target VM configuration has UEFI support
        /// </summary>
        /// <param name="agentId">Agent id</param>
        /// <param name="recoveryPointId">Recovery Point</param>
        void ValidateVirtualBoxUefiPartition(Guid agentId, string recoveryPointId);

        /// <summary>
        /// Gets the export configuration for every agent. The condition is used for filtering based on agent type.
        /// </summary>
        /// <param name="condition">Filter condition.</param>
        /// <returns>the export configuration for every agent</returns>
        AgentExportConfigurationCollection GetAllAgentsExportConfiguration(Func<IAgent, bool> condition = null);

        /// <summary>
        /// Updates the export configuration for the given agent
        /// </summary>
        /// <param name="agentId">The agent id</param>
        /// <param name="exportConfiguration">export configuration</param>
        void SetAgentExportConfiguration(Guid agentId, AgentExportConfiguration exportConfiguration);

        /// <summary>
        /// Validates bootability of the exported CentOs-based virtual machine.
        /// </summary>
        /// <param name="recoveryPointExportInfo">Allows to validate virtual disks for the system volume.</param>
        /// <param name="targetType">Target virtual machine type.</param>
        void ValidateLinuxBootability(RecoveryPointExportInfo recoveryPointExportInfo, VirtualMachineType targetType);

        /// <summary>
        /// Validates machine settings.
        /// </summary>
        /// <param name="recoveryPointExportInfo">Allows to validate virtual disks for the system volume.</param>
        void ValidateMachineSettings(RecoveryPointExportInfo recoveryPointExportInfo);

        /// <summary>
        /// Validates whether the target virtualization type supports nested virtualization.
        /// </summary>
        /// <param name="recoveryPointExportInfo">Allows to validate virtual disks for the system volume.</param>
        void ValidateHyperVBootability(RecoveryPointExportInfo recoveryPointExportInfo);

        /// <summary>
        /// Validate for selected volumes
        /// </summary>
        /// <param name="recoveryPointExportInfo">The recovery point export info.</param>
        void ValidateSelectedVolumes(RecoveryPointExportInfo recoveryPointExportInfo);

        /// <summary>
        /// Attempts to immediately start VM export for the specified recovery point
        /// </summary>
        /// <param name="request">ForceExportRequest with deploy</param>
        /// <returns>VM export job identifier (if export job is created)</returns>
        ForceExportWithDeployResponse ForceExportWithDeploy(ForceExportWithDeployRequest request);

        /// <summary>
        /// Cancels the export of the recovery point identified by recovery manifest.
        /// </summary>
        /// <param name="agent">The agent.</param>
        void CancelScheduledExports(IAgent agent);

        /// <summary>
        /// Pauses or resumes virtual standby for the given protected machine.
        /// </summary>
        /// <param name="agentId">Protected machine's agent identifier.</param>
        ///<param name="pause"><c>True</c> pause virtual standby. <c>False</c> resume virtual standby.</param>
        void SetAgentVirtualStandbyPaused(Guid agentId, bool pause);

        /// <summary>
        /// Gets status of virtual machine created by virtual standby and its hypervisor
        /// </summary>
        /// <param name="agentIds">Agents</param>
        /// <returns>Virtual machines status collection</returns>
        VirtualStandbyTarget.VirtualStandbyTargetStatusCollection GetAgentVirtualStandbyTargetStatus(StringCollection agentIds);

        /// <summary>
        /// Starts virtual machine
        /// </summary>
        /// <param name="location">The virtual machine location</param>
        void StartVirtualMachine(VirtualMachineLocation location);

        /// <summary>
        /// Stops virtual machine
        /// </summary>
        /// <param name="location">The virtual machine location</param>
        void StopVirtualMachine(VirtualMachineLocation location);

        /// <summary>
        /// Get Network Switches available on virtual standby target virtual machine
        /// </summary>
        /// <param name="location">The virtual machine location</param>
        /// <returns>Collection of network switches</returns>
        VirtualStandbyTarget.VirtualMachineSwitchCollection GetAgentVirtualStandbyNetworkSwitches(VirtualMachineLocation location);

        /// <summary>
        /// Get Network Adapters available on virtual standby target virtual machine
        /// </summary>
        /// <param name="location">The virtual machine location</param>
        /// <returns>Collection of network adapters</returns>
        VirtualStandbyTarget.VirtualMachineNetworkAdapterCollection GetAgentVirtualStandbyNetworkAdapters(VirtualMachineLocation location);

        /// <summary>
        /// Assigns a new network adapter to the target virtual machine
        /// </summary>
        /// <param name="targetLocation">The target virtual machine location</param>
        /// <param name="targetSwitch">The target switch to which the new network adapter will be assigned to</param>
        void CreateAgentVirtualStandbyNetworkAdapter(VirtualMachineLocation targetLocation, VirtualStandbyTarget.VirtualMachineSwitch targetSwitch);

        /// <summary>
        /// Get virtual standby retry mark
        /// </summary>
        /// <param name="agentId">Agent id</param>
        /// <returns>Mark obtained</returns>
        bool IsVirtualStandbyDiskTypeChangeAllowed(Guid agentId);

        /// <summary>
        /// Validates if virtual machine configuration files export supported for target location.
        /// </summary>
        /// <param name="agentId">Agent id.</param>
        /// <param name="recoveryPointId">Recovery point Id.</param>
        /// <param name="location">Target location.</param>
        void ValidateVirtualMachineConfigurationFiles(Guid agentId, string recoveryPointId, IVirtualMachineLocation location);
    }
}
