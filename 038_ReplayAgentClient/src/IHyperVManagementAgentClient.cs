/*
 * Declares the client contract for a Hyper-V management agent. It covers three areas: cleaning
 * orphaned registry keys, with status polling and cancellation; a session-based transmission of a
 * virtual machine configuration file to the caller; and reading and writing a virtual machine's
 * system settings. Each operation comes as a synchronous method plus a Task-returning twin whose
 * name adds a Start prefix. For example, StartStartVirtualMachineConfigurationFileTransmitSession
 * is the async form of StartVirtualMachineConfigurationFileTransmitSession.
 */
namespace Replay.Agent.Client
{
    using System.Threading.Tasks;
    using WCFClientBase;

    public interface IHyperVManagementAgentClient
    {
        void ResetConnection();

        void CleanOrphanedRegistryKeys();

        Task StartCleanOrphanedRegistryKeys();

        /// <summary>
        /// The clean status can be read three ways: plain, as a Task, or in a cached form that
        /// takes a knownETag.
        /// </summary>
        Replay.Agent.Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus GetRegistryCleanStatus();

        Task<Replay.Agent.Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus>
            StartGetRegistryCleanStatus();

        /// <summary>
        /// The caller passes the ETag it already holds, and the status comes back wrapped in the
        /// CachedResponse type from WCFClientBase.
        /// </summary>
        CachedResponse<Replay.Agent.Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus>
            CachedGetRegistryCleanStatus(
                string knownETag);

        Task<CachedResponse<Replay.Agent.Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus>>
            StartCachedGetRegistryCleanStatus(
                string knownETag);

        void CancelRegistryClean();

        Task StartCancelRegistryClean();

        /// <summary>
        /// The Continue, End and Cancel methods below all key on a fileTransmitSessionId string,
        /// and no other call in this interface yields one, so a transmission begins here with a
        /// file path.
        /// </summary>
        Replay.Common.Contracts.FileTransferring.FileTransmitResponse
            StartVirtualMachineConfigurationFileTransmitSession(
                string filePath);

        Task<Replay.Common.Contracts.FileTransferring.FileTransmitResponse>
            StartStartVirtualMachineConfigurationFileTransmitSession(
                string filePath);

        /// <summary>
        /// bytesToRead is typed as a string rather than a number, so callers pass the byte count in
        /// text form. Each call returns its data as a Stream.
        /// </summary>
        System.IO.Stream ContinueTransmitVirtualMachineConfigurationFile(
            string fileTransmitSessionId,
            string bytesToRead);

        Task<System.IO.Stream> StartContinueTransmitVirtualMachineConfigurationFile(
            string fileTransmitSessionId,
            string bytesToRead);

        /// <summary>
        /// End and Cancel take the same session id. The interface offers no way to query a session,
        /// so the caller must keep the id itself.
        /// </summary>
        void EndTransmitVirtualMachineConfigurationFile(
            string fileTransmitSessionId);

        Task StartEndTransmitVirtualMachineConfigurationFile(
            string fileTransmitSessionId);

        void CancelTransmitVirtualMachineConfigurationFile(
            string fileTransmitSessionId);

        Task StartCancelTransmitVirtualMachineConfigurationFile(
            string fileTransmitSessionId);

        /// <summary>
        /// Get and Set both use HyperVVirtualMachineWmiSettingCollection keyed by virtualMachineId,
        /// so a read-modify-write round trip needs only that one type.
        /// </summary>
        Replay.Common.Contracts.Virtualization.HyperV.HyperVVirtualMachineWmiSettingCollection
            GetVirtualMachineSystemSettingsData(
                string virtualMachineId);

        Task<Replay.Common.Contracts.Virtualization.HyperV.HyperVVirtualMachineWmiSettingCollection>
            StartGetVirtualMachineSystemSettingsData(
                string virtualMachineId);

        void SetVirtualMachineSystemSettingsData(
            string virtualMachineId,
            Replay.Common.Contracts.Virtualization.HyperV.HyperVVirtualMachineWmiSettingCollection settings);

        Task StartSetVirtualMachineSystemSettingsData(
            string virtualMachineId,
            Replay.Common.Contracts.Virtualization.HyperV.HyperVVirtualMachineWmiSettingCollection settings);
    }
}
