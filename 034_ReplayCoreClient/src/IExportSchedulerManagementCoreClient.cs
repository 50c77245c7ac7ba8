/*
 * Declares the client contract for exporting agents' recovery points to virtual machine targets,
 * together with the many checks made before an export. Its groups cover vSphere and vCenter
 * lookups, per-agent export configuration, virtual standby status and control, starting and
 * stopping target machines, forcing exports, export status, and validators for Hyper-V, ESXi,
 * VirtualBox, Linux, Windows, EC2 and Azure. As in the sibling clients, every member but
 * ResetConnection has a blocking form and a Start form returning a Task. Only some configuration
 * and status reads add Cached forms with a known ETag.
 */
using System;
using System.Threading.Tasks;
using Replay.Common.Contracts.Cloud.Credentials;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Virtualization;
using Replay.Common.Contracts.Virtualization.ESXi;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Export;
using Replay.Core.Contracts.Export.VirtualStandbyTarget;
using Replay.Core.Contracts.FileSearch;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.VSphere;
using WCFClientBase;

namespace Replay.Core.Client
{
    public interface IExportSchedulerManagementCoreClient
    {
        void ResetConnection();

        /// <summary>
        /// Both vSphere calls take request objects rather than ids and have no Cached form, so
        /// their results cannot be revalidated by ETag.
        /// </summary>
        EsxServerSummary GetVSphereServerInformation(EsxServerSummaryRequest info);
        Task<EsxServerSummary> StartGetVSphereServerInformation(EsxServerSummaryRequest info);

        EsxFolderSummaryCollection GetVCenterSubfolders(FindEsxFolderRequest request);
        Task<EsxFolderSummaryCollection> StartGetVCenterSubfolders(FindEsxFolderRequest request);

        /// <summary>
        /// Configuration for one agent is read here by agentId and written by
        /// SetAgentExportConfiguration further down. GetAllAgentsExportConfiguration returns a
        /// single collection instead.
        /// </summary>
        AgentExportConfiguration GetAgentExportConfiguration(string agentId);
        Task<AgentExportConfiguration> StartGetAgentExportConfiguration(string agentId);
        CachedResponse<AgentExportConfiguration> CachedGetAgentExportConfiguration(string agentId, string knownETag);
        Task<CachedResponse<AgentExportConfiguration>> StartCachedGetAgentExportConfiguration(string agentId, string knownETag);
        AgentExportConfigurationCollection GetAllAgentsExportConfiguration();
        Task<AgentExportConfigurationCollection> StartGetAllAgentsExportConfiguration();
        CachedResponse<AgentExportConfigurationCollection> CachedGetAllAgentsExportConfiguration(string knownETag);
        Task<CachedResponse<AgentExportConfigurationCollection>> StartCachedGetAllAgentsExportConfiguration(string knownETag);
        /// <summary>
        /// This takes a batch of agent ids in a StringCollection and returns one status collection,
        /// unlike the single-agent methods around it.
        /// </summary>
        VirtualStandbyTargetStatusCollection GetAgentVirtualStandbyTargetStatus(StringCollection agentIds);
        Task<VirtualStandbyTargetStatusCollection> StartGetAgentVirtualStandbyTargetStatus(StringCollection agentIds);

        /// <summary>
        /// Because the Task twin adds a Start prefix, an operation whose own name begins with Start
        /// becomes StartStartVirtualMachine. StartVirtualMachine itself is the blocking call.
        /// </summary>
        void StartVirtualMachine(VirtualMachineLocation location);
        Task StartStartVirtualMachine(VirtualMachineLocation location);
        void StopVirtualMachine(VirtualMachineLocation location);
        Task StartStopVirtualMachine(VirtualMachineLocation location);

        /// <summary>
        /// Switches and adapters are looked up by VirtualMachineLocation rather than by agentId,
        /// while creating an adapter takes a VirtualMachineNetworkAdapterRequest.
        /// </summary>
        VirtualMachineSwitchCollection GetAgentVirtualStandbyNetworkSwitches(VirtualMachineLocation location);
        Task<VirtualMachineSwitchCollection> StartGetAgentVirtualStandbyNetworkSwitches(VirtualMachineLocation location);
        VirtualMachineNetworkAdapterCollection GetAgentVirtualStandbyNetworkAdapters(VirtualMachineLocation location);
        Task<VirtualMachineNetworkAdapterCollection> StartGetAgentVirtualStandbyNetworkAdapters(VirtualMachineLocation location);
        void CreateAgentVirtualStandbyNetworkAdapter(VirtualMachineNetworkAdapterRequest request);
        Task StartCreateAgentVirtualStandbyNetworkAdapter(VirtualMachineNetworkAdapterRequest request);

        void SetAgentExportConfiguration(string agentId, AgentExportConfiguration exportConfiguration);
        Task StartSetAgentExportConfiguration(string agentId, AgentExportConfiguration exportConfiguration);
        /// <summary>
        /// Deletion is by agentId alone. Cancelling an agent's scheduled exports is a separate
        /// call, CancelScheduledExports.
        /// </summary>
        void DeleteAgentExportConfiguration(string agentId);
        Task StartDeleteAgentExportConfiguration(string agentId);
        /// <summary>
        /// The single-agent and cloud forms return a Guid, while ForceMultipleExports returns
        /// nothing, so a batch caller gets no value back for each export.
        /// </summary>
        Guid ForceExport(string agentId, ForceExportRequest request);
        Task<Guid> StartForceExport(string agentId, ForceExportRequest request);
        Guid ForceExportFromCloud(CloudExportJobRequest request);
        Task<Guid> StartForceExportFromCloud(CloudExportJobRequest request);
        void ForceMultipleExports(AgentIdsCollection agents);
        Task StartForceMultipleExports(AgentIdsCollection agents);
        AgentExportStatusInfoCollection GetAllAgentsExportStatus();
        Task<AgentExportStatusInfoCollection> StartGetAllAgentsExportStatus();
        CachedResponse<AgentExportStatusInfoCollection> CachedGetAllAgentsExportStatus(string knownETag);
        Task<CachedResponse<AgentExportStatusInfoCollection>> StartCachedGetAllAgentsExportStatus(string knownETag);
        /// <summary>
        /// Three status reads share AgentExportStatusInfoCollection: all agents, all agents with
        /// AdHoc, and one group by groupId. Each has a blocking form, a Start form and two Cached
        /// forms.
        /// </summary>
        AgentExportStatusInfoCollection GetAllAgentsExportStatusWithAdHoc();
        Task<AgentExportStatusInfoCollection> StartGetAllAgentsExportStatusWithAdHoc();
        CachedResponse<AgentExportStatusInfoCollection> CachedGetAllAgentsExportStatusWithAdHoc(string knownETag);
        Task<CachedResponse<AgentExportStatusInfoCollection>> StartCachedGetAllAgentsExportStatusWithAdHoc(string knownETag);
        AgentExportStatusInfoCollection GetGroupAgentsExportStatus(string groupId);
        Task<AgentExportStatusInfoCollection> StartGetGroupAgentsExportStatus(string groupId);
        CachedResponse<AgentExportStatusInfoCollection> CachedGetGroupAgentsExportStatus(string groupId, string knownETag);
        Task<CachedResponse<AgentExportStatusInfoCollection>> StartCachedGetGroupAgentsExportStatus(string groupId, string knownETag);

        /// <summary>
        /// EC2 is the only credential check here that returns a bool. The Hyper-V, Linux, Windows
        /// and VirtualBox checks return nothing, so the caller gets no verdict value from them.
        /// </summary>
        bool ValidateEC2Credentials(AmazonCredentials credentials);
        Task<bool> StartValidateEC2Credentials(AmazonCredentials credentials);
        void ValidateHyperVCredentials(HyperVCredential credentials);
        Task StartValidateHyperVCredentials(HyperVCredential credentials);
        /// <summary>
        /// Hyper-V capabilities are requested with the credential alone, while ESXi capabilities
        /// need an agentId and recoveryPointId besides the location.
        /// </summary>
        HyperVCapabilities GetHyperVCapabilities(HyperVCredential credentials);
        Task<HyperVCapabilities> StartGetHyperVCapabilities(HyperVCredential credentials);
        EsxCapabilities GetEsxCapabilities(VmwareEsxVirtualMachineLocation location, string agentId,
            string recoveryPointId);
        Task<EsxCapabilities> StartGetEsxCapabilities(VmwareEsxVirtualMachineLocation location, string agentId,
            string recoveryPointId);

        void ValidateHyperVRoleIsInstalled(HyperVCredential credentials);
        Task StartValidateHyperVRoleIsInstalled(HyperVCredential credentials);
        void ValidateHyperVDiskExists(string path, HyperVCredential credentials);
        Task StartValidateHyperVDiskExists(string path, HyperVCredential credentials);
        /// <summary>
        /// There are two Hyper-V UEFI checks. One takes an agentId with a credential; the other
        /// takes a HyperVRecoveryPointDescriptor and no separate credential parameter.
        /// </summary>
        void ValidateHyperVUefiPartitionByAgentId(string agentId, HyperVCredential credentials);
        Task StartValidateHyperVUefiPartitionByAgentId(string agentId, HyperVCredential credentials);
        void ValidateHyperVUefiPartitionByRecoveryPointId(HyperVRecoveryPointDescriptor descriptor);
        Task StartValidateHyperVUefiPartitionByRecoveryPointId(HyperVRecoveryPointDescriptor descriptor);
        void ValidateRemoteLinuxMachineCredentials(LinuxCredential credential);
        Task StartValidateRemoteLinuxMachineCredentials(LinuxCredential credential);
        void ValidateWindowsMachineCredentials(string path, string userName);
        Task StartValidateWindowsMachineCredentials(string path, string userName);
        /// <summary>
        /// BaseCredentials is written with the partial qualifier Common.Contracts.Metadata because
        /// this file has no using for that namespace. The name is looked up through the enclosing
        /// Replay namespaces.
        /// </summary>
        void ValidateVirtualBoxWindowsMachineCredentials(string path, Common.Contracts.Metadata.BaseCredentials credentials);
        Task StartValidateVirtualBoxWindowsMachineCredentials(string path, Common.Contracts.Metadata.BaseCredentials credentials);
        void ValidateVirtualBoxInstalled(VirtualBoxVirtualMachineLocation location);
        Task StartValidateVirtualBoxInstalled(VirtualBoxVirtualMachineLocation location);
        /// <summary>
        /// Free space is read and the export location is validated by two separate calls that take
        /// the same VirtualMachineLocation.
        /// </summary>
        ulong GetFreeSpaceOnNetworkShare(VirtualMachineLocation networkLocation);
        Task<ulong> StartGetFreeSpaceOnNetworkShare(VirtualMachineLocation networkLocation);
        void ValidateExportLocation(VirtualMachineLocation networkLocation);
        Task StartValidateExportLocation(VirtualMachineLocation networkLocation);
        /// <summary>
        /// RAM and CPU count are validated by separate calls, each from a whole
        /// AgentExportConfiguration rather than a single number.
        /// </summary>
        void ValidateExportingAgentRam(AgentExportConfiguration agentExportConfiguration);
        Task StartValidateExportingAgentRam(AgentExportConfiguration agentExportConfiguration);
        void ValidateExportingAgentCpuCount(AgentExportConfiguration agentExportConfiguration);
        Task StartValidateExportingAgentCpuCount(AgentExportConfiguration agentExportConfiguration);
        /// <summary>
        /// The validators from here on mostly take a RecoveryPointExportInfo.
        /// ValidateStoragePoolSettings uses only an agentId, and ValidateVirtualBoxUefiPartition
        /// uses a RecoveryPointDescriptor.
        /// </summary>
        void ValidateSystemVolumeDiskLocation(RecoveryPointExportInfo recoveryPointExportInfo);
        Task StartValidateSystemVolumeDiskLocation(RecoveryPointExportInfo recoveryPointExportInfo);
        void ValidateStoragePoolSettings(string agentId);
        Task StartValidateStoragePoolSettings(string agentId);
        void ValidateVirtualBoxUefiPartition(RecoveryPointDescriptor descriptor);
        Task StartValidateVirtualBoxUefiPartition(RecoveryPointDescriptor descriptor);
        /// <summary>
        /// Linux bootability also takes a targetType string, which the Hyper-V bootability check
        /// does not.
        /// </summary>
        void ValidateLinuxBootability(string targetType, RecoveryPointExportInfo recoveryPointExportInfo);
        Task StartValidateLinuxBootability(string targetType, RecoveryPointExportInfo recoveryPointExportInfo);
        void ValidateMachineSettings(RecoveryPointExportInfo recoveryPointExportInfo);
        Task StartValidateMachineSettings(RecoveryPointExportInfo recoveryPointExportInfo);
        void ValidateHyperVBootability(RecoveryPointExportInfo recoveryPointExportInfo);
        Task StartValidateHyperVBootability(RecoveryPointExportInfo recoveryPointExportInfo);
        void ValidateSelectedVolumes(RecoveryPointExportInfo recoveryPointExportInfo);
        Task StartValidateSelectedVolumes(RecoveryPointExportInfo recoveryPointExportInfo);
        /// <summary>
        /// Unlike ForceExport, which returns a bare Guid, this returns a
        /// ForceExportWithDeployResponse built from a single request object.
        /// </summary>
        ForceExportWithDeployResponse ForceExportWithDeploy(ForceExportWithDeployRequest request);
        Task<ForceExportWithDeployResponse> StartForceExportWithDeploy(ForceExportWithDeployRequest request);

        void CancelScheduledExports(string agentId);
        Task StartCancelScheduledExports(string agentId);
        /// <summary>
        /// The Azure pair lets a caller test by agentId whether export files exist and then clear
        /// them. Only the check returns a value, a bool.
        /// </summary>
        bool CheckAzureExportFilesExist(string agentId);
        Task<bool> StartCheckAzureExportFilesExist(string agentId);
        void ClearAzureExportFiles(string agentId);
        Task StartClearAzureExportFiles(string agentId);

        /// <summary>
        /// Pause and resume are two methods keyed by agentId rather than one setter with a flag.
        /// </summary>
        void SetAgentVirtualStandbyPaused(string agentId);
        Task StartSetAgentVirtualStandbyPaused(string agentId);
        void SetAgentVirtualStandbyResumed(string agentId);
        Task StartSetAgentVirtualStandbyResumed(string agentId);
        /// <summary>
        /// This returns a bool for one agent and has no Cached form.
        /// </summary>
        bool IsVirtualStandbyDiskTypeChangeAllowed(string agentId);
        Task<bool> StartIsVirtualStandbyDiskTypeChangeAllowed(string agentId);

        /// <summary>
        /// Of the Validate methods, only this one needs agentId, recoveryPointId and a target
        /// location together.
        /// </summary>
        void ValidateVirtualMachineConfigurationFiles(string agentId, string recoveryPointId, VirtualMachineLocation location);
        Task StartValidateVirtualMachineConfigurationFiles(string agentId, string recoveryPointId, VirtualMachineLocation location);
    }
}
