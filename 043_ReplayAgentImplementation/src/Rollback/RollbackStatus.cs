namespace Replay.Agent.Implementation.Rollback
{
    #region using...
    using System;
    using Replay.Common.Contracts.Metadata.Storage;
    #endregion

    /// <summary>
    /// Represents a rollback progress status
    /// </summary>
    public class RollbackStatus
    {
        /// <summary>
        /// Gets or sets a volume
        /// </summary>
        public VolumeName Volume { get; set; }

        /// <summary>
        /// Gets or sets a volume disk name
        /// </summary>
        public DiskName DiskName { get; set; }

        /// <summary>
        /// Gets or sets a type of rollback
        /// </summary>
        public RollbackType RollbackType { get; set; }

        /// <summary>
        /// Gets or sets a rollback state
        /// </summary>
        public RollbackState RollbackState { get; set; }

        /// <summary>
        /// Gets or sets a reason of failure
        /// </summary>
        public Exception FailureReason { get; set; }

        /// <summary>
        /// Gets or sets the total bytes to restore
        /// </summary>
        public ulong TotalBytesToRestore { get; set; }

        /// <summary>
        /// Gets or sets the bytes restored so far
        /// </summary>
        public ulong BytesRestoredSoFar { get; set; }
    }
}
