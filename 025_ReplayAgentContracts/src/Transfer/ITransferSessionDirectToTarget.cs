/*
 * A session for transfers to an O3E device that connects, starts and cancels per-volume transfers,
 * polls progress for the session, and gets a bitmap of the blocks written for one volume.
 */
using System;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Transfer;
using IO = System.IO;

namespace Replay.Agent.Contracts.Transfer
{
    public interface ITransferSessionDirectToTarget : ITransferSessionBase, IDisposable
    {
        void ConnectToO3EDevice(O3EConnectionParameters connectionInfo);
        void StartDataTransfer(VolumeName volume, O3EVolumeTransferParameters transferInfo);
        TransferProgressInfo GetDataTransferProgress();
        void Cancel(VolumeName volumeName);
        IBitmap GetWrittenIndividualSnapshotBitmap(VolumeName volume);
    }
}
