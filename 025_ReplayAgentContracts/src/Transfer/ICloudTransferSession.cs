/*
 * A session for cloud uploads that extends the shared session base with connecting, starting a
 * per-volume transfer, polling progress and cancelling one volume.
 */
using System;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Contracts.Transfer
{
    public interface ICloudTransferSession : ITransferSessionBase, IDisposable
    {
        void ConnectToCloud(CloudConnectionParameters connectionInfo);
        void StartDataTransfer(VolumeName volume, CloudVolumeTransferParameters transferInfo);
        TransferProgressInfo GetDataTransferProgress();
        void Cancel(VolumeName volumeName);
    }
}
