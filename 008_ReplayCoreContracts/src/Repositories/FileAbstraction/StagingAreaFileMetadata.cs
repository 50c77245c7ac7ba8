using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories.FileAbstraction
{
    /// <summary>
    /// Metadata used for staging area files.
    /// </summary>
    [DataContract(Name = "stagingAreaFileMetadata", Namespace = "http://contracts.example/management/api/2010/05")]
    public class StagingAreaFileMetadata
    {
        /// <summary>
        /// Gets or sets the index file ID for the file.
        /// </summary>
        [DataMember(Name = "indexFileId", Order = 1)]
        public ulong IndexFileId { get; set; }

        /// <summary>
        /// Gets or sets the volume ID for the file.
        /// </summary>
        [DataMember(Name = "volumeId", Order = 2)]
        public string VolumeId { get; set; }

        /// <summary>
        /// Gets or sets the epoch number for the file.
        /// </summary>
        [DataMember(Name = "epochNumber", Order = 3)]
        public uint EpochNumber { get; set; }
    }

    /// <summary>
    /// Collection of StagingAreaFileMetadata.
    /// </summary>
    [CollectionDataContract(Name = "stagingAreaFileMetadatas", Namespace = "http://contracts.example/management/api/2010/05")]
    public class StagingAreaFileMetadataCollection : Collection<StagingAreaFileMetadata>
    {
    }
}
