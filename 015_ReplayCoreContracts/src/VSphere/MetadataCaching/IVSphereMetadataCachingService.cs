using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.VSphere.DiskVolumes;
using Replay.Common.Contracts.Metadata;

namespace Replay.Core.Contracts.VSphere.MetadataCaching
{
    /// <summary>
    /// Caching Service API.
    /// </summary>
    public interface IVSphereMetadataCachingService
    {
        /// <summary>
        /// Gets the volumes metadata collection.
        /// </summary>
        /// <param name="agentDescriptor">Specifies the agent descriptor.</param>
        /// <param name="virtualDiskId">Specifies virutal disk id.</param>
        /// <returns>The volumes metadata collection.</returns>
        /// <exception cref="AgentException">Thrown if metadata for specified <paramref name="agentDescriptor" /> was not inserted already.</exception>
        EsxVolumeMetadataCollection GetVolumesMetadata(AgentDescriptor agentDescriptor, string virtualDiskId);

        /// <summary>
        /// Unlike GetVolumesMetadata, this takes no virtualDiskId and covers the volumes of all
        /// virtual disks cached for the agent. Its scope matches that of ClearVolumesMetadata,
        /// which likewise works per agent across all disks.
        /// </summary>
        EsxVolumeMetadataCollection GetAllVolumesMetadata(AgentDescriptor agentDescriptor);

        /// <summary>
        /// Adds metadata to <c>MetadataCachingService</c>.
        /// </summary>
        /// <param name="agentDescriptor">Specifies the agent descriptor.</param>
        /// <param name="virtualDiskId">Specifies virutal disk id.</param>
        /// <param name="volumesMetadata">The volume metadata collection.</param>
        void SetVolumesMetadata(AgentDescriptor agentDescriptor, string virtualDiskId, EsxVolumeMetadataCollection volumesMetadata);

        /// <summary>
        /// Gets whether the cache contains metadata for the specified virtual machine.
        /// </summary>
        /// <param name="agentDescriptor">Specifies the agent descriptor.</param>
        /// <param name="virtualDiskId">Specifies virutal disk id.</param>
        /// <returns> <c>TRUE</c> if contains metadata, <c>FALSE</c> otherwise.</returns>
        bool Contains(AgentDescriptor agentDescriptor, string virtualDiskId);


        /// <summary>
        /// Removes metadata and all open connections for all virtual disks of the 
        /// virtual machine with <see cref="Replay.Core.Contracts.Agents.AgentDescriptor"/>.
        /// </summary>
        /// <param name="agentDescriptor">Specifies the agent descriptor.</param>
        void ClearVolumesMetadata(AgentDescriptor agentDescriptor);

        /// <summary>
        /// Agent-level metadata keyed by the descriptor alone. It is stored separately from the
        /// per-disk volume metadata, which is keyed by the descriptor plus the virtual disk id.
        /// </summary>
        AgentMetadata GetAgentMetadata(AgentDescriptor agentDescriptor);

        /// <summary>
        /// Stores the agent-level metadata that GetAgentMetadata returns for the same descriptor.
        /// It is independent of SetVolumesMetadata, so setting one does not populate the other.
        /// </summary>
        void SetAgentMetadata(AgentDescriptor agentDescriptor, AgentMetadata metadata);
    }
}
