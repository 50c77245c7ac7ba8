using System;

namespace Replay.Core.Contracts.RecoveryPoints.MetadataStorage
{
    /// <summary>
    /// Writes a metadata entry byte by byte. It must be committed before the entry counts as
    /// stored.
    /// </summary>
    public interface IRecoveryPointMetadataWriter : IDisposable
    {
        /// <summary>
        /// The entry being written.
        /// </summary>
        RecoveryPointMetadataEntry Entry { get; }
        /// <summary>
        /// Writes length bytes from data at the given offset within the entry.
        /// </summary>
        void Write(byte[] data, ulong offset, uint length);

        // inits the commit phase in backend and returns the object's Entry
        RecoveryPointMetadataEntry Commit();
    }
}
