namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;

    using O3EFileSystem.Data;

    /// <summary>
    /// How a snapshot file is created or opened: which volume and snapshot, its image type and
    /// size, and whether it is written after a rollback or as a writable snapshot.
    /// </summary>
    public class O3ESnapshotFileOpenInfo
    {
        public Guid VolumeId { get; set; }

        public ulong Scid { get; set; }

        public StorageImageType ImageType { get; set; }

        public ulong Size { get; set; }

        public ulong BlockSize { get; set; }

        public bool Partial { get; set; }

        public bool OpenWritable { get; set; }

        public bool OpenWritableSnapshot { get; set; }

        public bool CreateWritableSnapshot { get; set; }

        public bool CreateAfterRollback { get; set; }

        public ulong RollbackImageScid { get; set; }

        /// <summary>
        /// Called with the outcome of a creation after a rollback.
        /// </summary>
        public Action<StorageLayerApiTypes.RofsStorageRollbackStatus> Callback { get; set; }
    }
}
