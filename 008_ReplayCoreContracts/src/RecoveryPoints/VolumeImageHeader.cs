using DatabaseClient.Contracts.Attributes;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Core.Contracts.RecoveryPoints.Components;
using Replay.Core.Contracts.Repositories;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Contains metadata, components and events for a volume of a recovery point.
    /// </summary>
    [DataContract(Name = "volumeImageHeader", Namespace = HttpApiVersions.v20100501)]
    [DatabaseSerializable(DatabaseGroup = DatabaseGroups.O3EMetadataCache, SecondaryDatabaseGroup = DatabaseGroups.R3PhantomMetadataCache)]
    [StoreMetadataInFileVersionSpecification]
    public class VolumeImageHeader
    {
        /// <summary>
        /// Initializes a new instance of the VolumeImageHeader class.
        /// </summary>
        public VolumeImageHeader()
        {
            // Starts with an empty ReplayInfo and components so a header built in code can be
            // filled in place. A deserialized header keeps null for either member that is absent.
            // Orders 2 and 8 are unused, and the Order values fix element order, so adding a
            // member means choosing a free number that keeps the existing order.
            ReplayInfo = new ReplayInfo();
            // Metadata is marked SerializeToBlob, so it is stored as a single blob, not field by
            // field. The type is also stored in the two cache database groups named on the class.
            VolumeImageComponents = new VolumeImageComponents();
        }

        /// <summary>
        /// Name id.
        /// </summary>
        [DataMember(Name = "name", Order = 1)]
        public VolumeName Name { get; set; }

        /// <summary>
        /// Display name.
        /// </summary>
        [DataMember(Name = "displayName", Order = 3)]
        public string DisplayName { get; set; }

        /// <summary>
        /// Replay.
        /// </summary>
        [DataMember(Name = "replayInfo", Order = 4)]
        public ReplayInfo ReplayInfo { get; set; }

        /// <summary>
        /// Metadata.
        /// </summary>
        [SerializeToBlob]
        [DataMember(Name = "metadata", Order = 5)]
        public AgentMetadata Metadata { get; set; }

        /// <summary>
        /// The packaged events.
        /// </summary>
        [DataMember(Name = "volumeImageComponents", Order = 6)]
        public VolumeImageComponents VolumeImageComponents { get; set; }

        /// <summary>
        /// Is this pinned?
        /// </summary>
        [DataMember(Name = "isPinned", Order = 7)]
        public bool IsPinned { get; set; }

        /// <summary>
        /// Is this volume obsolete?
        /// </summary>
        [DataMember(Name = "isObsolete", Order = 9)]
        public bool IsObsolete { get; set; }

        /// <summary>
        /// Is hidden?
        /// </summary>
        [DataMember(Name = "isService", Order = 10)]
        public bool IsHidden { get; set; }
    }
}
