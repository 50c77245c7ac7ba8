/*
 * Declares the client contract for Hyper-V server metadata. Server and cluster metadata are read
 * with the same MetadataCredentials argument. Protection settings for many virtual machines are
 * pushed in one collection. Shared virtual disks can be listed plainly or with a known ETag. Each
 * call has a Task-returning Start twin.
 */
namespace Replay.Agent.Client
{
    using System.Threading.Tasks;
    using WCFClientBase;

    public interface IHyperVServerMetadataManagementAgentClient
    {
        void ResetConnection();

        Replay.Common.Contracts.Virtualization.HyperV.HyperVServerSummary GetServerMetadata(
            Replay.Common.Contracts.Metadata.MetadataCredentials metadataCredentials);

        Task<Replay.Common.Contracts.Virtualization.HyperV.HyperVServerSummary> StartGetServerMetadata(
            Replay.Common.Contracts.Metadata.MetadataCredentials metadataCredentials);

        /// <summary>
        /// Settings for all machines travel in a single VirtualMachineProtectionSettingsCollection,
        /// so one call updates many machines.
        /// </summary>
        void SetVirtualMachineProtectionSettings(
            Replay.Agent.Contracts.HyperV.Metadata.VirtualMachineProtectionSettingsCollection
                virtualMachinesProtectionSettings);

        Task StartSetVirtualMachineProtectionSettings(
            Replay.Agent.Contracts.HyperV.Metadata.VirtualMachineProtectionSettingsCollection
                virtualMachinesProtectionSettings);

        /// <summary>
        /// Cluster metadata comes back as the general AgentMetadata type, whereas GetServerMetadata
        /// returns the Hyper-V specific HyperVServerSummary.
        /// </summary>
        Replay.Common.Contracts.Metadata.AgentMetadata
            GetClusterMetadata(
                Replay.Common.Contracts.Metadata.MetadataCredentials metadataCredentials);

        Task<Replay.Common.Contracts.Metadata.AgentMetadata>
            StartGetClusterMetadata(
                Replay.Common.Contracts.Metadata.MetadataCredentials metadataCredentials);

        Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVSharedVhdxCollection
            GetSharedVirtualDisks();

        Task<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVSharedVhdxCollection>
            StartGetSharedVirtualDisks();

        /// <summary>
        /// The cached listing takes only the ETag the caller holds and wraps the disk collection in
        /// CachedResponse.
        /// </summary>
        CachedResponse<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVSharedVhdxCollection>
            CachedGetSharedVirtualDisks(
                string knownETag);

        Task<CachedResponse<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVSharedVhdxCollection>>
            StartCachedGetSharedVirtualDisks(
                string knownETag);
    }
}
