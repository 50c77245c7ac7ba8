namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Implements wrappers for the O3E API data structures.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming", Justification = "Names taken from the actual o3e API.")]
    public static class StorageLayerApiTypes
    {
        /// <summary>
        /// Contains the parameters returned as a result of an O3E Storage flush operation completion.
        /// </summary>
        public struct RofsStorageFlushStatus
        {
            /// <summary>
            /// Status code reported by the storage layer when the flush completes.
            /// </summary>
            public int Status { get; set; }

            public Guid VolumeId { get; set; }

            /// <summary>
            /// Snapshot id that the flush refers to.
            /// </summary>
            public ulong Scid { get; set; }

            public ulong FlushSize { get; set; }
        }

        /// <summary>
        /// Contains the parameters returned as a result of an O3E Storage expire operation completion.
        /// </summary>
        public struct RofsStorageExpireStatus
        {
            /// <summary>
            /// Status code reported by the storage layer when the expire completes.
            /// </summary>
            public int Status { get; set; }

            public Guid VolumeId { get; set; }

            /// <summary>
            /// Count of snapshots removed; the next property counts those that could not be
            /// removed.
            /// </summary>
            public ulong DeletedSuccessfully { get; set; }

            public ulong DeletedFailed { get; set; }

            /// <summary>
            /// Native pointer owned by the storage layer, and only meaningful while the callback
            /// runs.
            /// </summary>
            public IntPtr ExpireStatus { get; set; }
        }

        /// <summary>
        /// Contains the parameters returned as a result of an O3E Storage rollback operation completion.
        /// </summary>
        public struct RofsStorageRollbackStatus
        {
            public int Status { get; set; }

            public Guid VolumeId { get; set; }

            /// <summary>
            /// Scid and size of the snapshot that results from the rollback.
            /// </summary>
            public ulong ResScid { get; set; }

            public ulong ResSize { get; set; }
        }

        /// <summary>
        /// Represents a delegate to a function which may be registered to be called by the O3E API when the storage layer expire operation is complete.
        /// </summary>
        /// <param name="status">
        /// Parameters returned as a result of an O3E Storage expire operation completion.
        /// </param>
        /// <param name="arg">
        /// User-provided parameter previously passed to the API.
        /// </param>
        public delegate void RofsStorageExpireCallback(RofsStorageExpireStatus status, IntPtr arg);

        /// <summary>
        /// Represents a delegate to a function which may be registered to be called by the O3E API when the storage layer flush operation is complete.
        /// </summary>
        /// <param name="status">
        /// Parameters returned as a result of an O3E Storage Flush operation completion.
        /// </param>
        /// <param name="arg">
        /// User-provided parameter previously passed to the API.
        /// </param>
        public delegate void RofsStorageFlushCallback(RofsStorageFlushStatus status, IntPtr arg);

        /// <summary>
        /// Represents a delegate to a function which may be registered to be called by the O3E API when the storage layer rollback operation is complete.
        /// </summary>
        /// <param name="status">
        /// Parameters returned as a result of an O3E Storage rollback operation completion.
        /// </param>
        /// <param name="arg">
        /// User-provided parameter previously passed to the API.
        /// </param>
        public delegate void RofsStorageRollbackCallback(RofsStorageRollbackStatus status, IntPtr arg);
    }
}
