using System;

// ReSharper disable EnumUnderlyingTypeIsInt

namespace Replay.Core.Contracts.O3E.Phantom.SnapshotMetadata
{
    /// <summary>
    /// Enumerates the O3E Volume Snapshot origins.
    ///
    /// Represents the various specific origins of an O3E volume snapshot,
    /// in enumeration form.
    /// </summary>
    public enum O3EVolumeSnapshotOrigin
    {
        /// <summary>
        /// No origin.
        ///
        /// Indicates that the origin of a volume snapshot is not known.
        /// </summary>
        None = 0,

        /// <summary>
        /// Transfer Origin.
        ///
        /// Designates the origin of a volume snapshot as having been admitted
        /// as part of a Core-to-Core snapshot streaming transfer.
        /// </summary>
        Transfer = 1,

        /// <summary>
        /// Direct To Target Transfer Origin.
        ///
        /// Designates the origin of a volume snapshot as having been admitted
        /// as part of a Core-to-Core snapshot streaming transfer that builds
        /// data directly inside the target repository.
        /// </summary>
        DirectToTargetTransfer = 2,

        /// <summary>
        /// Archive Origin.
        ///
        /// Designates the origin of a volume snapshot as having arrived as part
        /// of the designed archive visit - an archive job that converts legacy
        /// PHANTOM catalogued volume images into O3E volume snapshots.
        /// </summary>
        Archive = 3,

        /// <summary>
        /// Replication Origin.
        ///
        /// Designates the origin of a volume snapshot as having arrived as part
        /// of a snapshot replication transfer; either an E1 or E2 visit.
        /// </summary>
        Replication = 4,

        /// <summary>
        /// Direct Replication Origin.
        /// </summary>
        DirectReplication = 5,

        /// <summary>
        /// Migration origin.
        ///
        /// Snapshot admitted during migration from DVM to O3E repository.
        /// </summary>
        Migration = 6,
    }

    /// <summary>
    /// Enumerates the O3E Volume Snapshot states.
    ///
    /// Represents the various specific states of an O3E volume snapshot,
    /// in enumeration form.
    /// </summary>
    [Flags]
    public enum O3EVolumeSnapshotStatus
    {
        /// <summary>
        /// No Specific Status.
        /// </summary>
        None = 0,

        /// <summary>
        /// Full Snapshot.
        ///
        /// Designates the snapshot as identifying a static and complete view of
        /// the specified volume at the time the snapshot was captured.
        /// </summary>
        Base = 0x00000001,

        /// <summary>
        /// Incremental Snapshot.
        /// </summary>
        Incremental = 0x00000002,

        /// <summary>
        /// Orphan Status.
        ///
        /// Designates the state of the snapshot as being orphaned from the dependent incremental snapshot chain.
        /// </summary>
        Orphaned = 0x00000004,

        /// <summary>
        /// Deleted Status.
        /// </summary>
        Deleted = 0x00000008
    }
}
