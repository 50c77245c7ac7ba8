/*
 * Byte-range reader for one metadata entry, counterpart of IRecoveryPointMetadataWriter.
 */
using System;

namespace Replay.Core.Contracts.RecoveryPoints.MetadataStorage
{
    public interface IRecoveryPointMetadataReader : IDisposable
    {
        RecoveryPointMetadataEntry Entry { get; }
        void Read(byte[] data, ulong offset, uint length);
    }
}
