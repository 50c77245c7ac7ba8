/*
 * Extends the session base with per-volume URIs for block hashes and block data.
 */
using System;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Contracts.Transfer
{
    public interface ITransferSession : ITransferSessionBase, IDisposable
    {
        Uri GetBlockHashesUriForVolume(VolumeName volumeName);
        Uri GetBlockDataUriForVolume(VolumeName volumeName);
    }
}
