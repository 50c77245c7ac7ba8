namespace Replay.Common.Contracts.Transfer
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Metadata.Storage;

    /// <summary>
    /// Data transfer class used to describe snapshot data transfer endpoint for a single volume.
    /// </summary>
    [DataContract(Name = "volumeSnapshotInfo", Namespace = ContractNamespace.V_2010_05)]
    public class VolumeSnapshotInfo
    {
        /// <summary>
        /// Gets or sets the URI helper reader can use to obtain the block hashes.
        /// </summary>
        [DataMember(Name = "blockHashesUri")]
        public Uri BlockHashesUri { get; set; }

        /// <summary>
        /// Gets or sets the URI helper reader can use to obtain the changed blocks.
        /// </summary>
        [DataMember(Name = "blockDataUri")]
        public Uri BlockDataUri { get; set; }
    }
}
