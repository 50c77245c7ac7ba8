using System.IO;
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Agent.Management.Transfer
{
    /// <summary>
    /// The agent's direct-to-target transfer service: the snapshot calls, and the O3E calls that
    /// each go to the snapshot set's direct-to-target session.
    /// </summary>
    public class TransferManagementDirectToTarget : TransferManagementBase, ITransferManagementDirectToTarget, IManagementService
    {
        public TransferManagementDirectToTarget(
            IClientCertificateAuthenticator clientCertificateAuthenticator,
            ITransferService transferService,
            IDriversService driversService,
            IIncompatibleProductsService incompatibleProductsService,
            IStorageService storageService)
            : base(clientCertificateAuthenticator, transferService, driversService, incompatibleProductsService, storageService)
        {
        }

        public void ConnectToO3EDevice(string snapshotSetId, O3EConnectionParameters connectionInfo)
        {
            GetDirectToTargetSession(snapshotSetId).ConnectToO3EDevice(connectionInfo);
        }

        public void StartDataTransfer(string snapshotSetId, string volumeName, O3EVolumeTransferParameters transferInfo)
        {
            GetDirectToTargetSession(snapshotSetId).StartDataTransfer(VolumeName.UrlDecode(volumeName), transferInfo);
        }

        public TransferProgressInfo GetDataTransferProgress(string snapshotSetId)
        {
            return GetDirectToTargetSession(snapshotSetId).GetDataTransferProgress();
        }

        public void CancelDataTransfer(string snapshotSetId, string volumeName)
        {
            GetDirectToTargetSession(snapshotSetId).Cancel(VolumeName.UrlDecode(volumeName));
        }

        public void GetWrittenIndividualSnapshotBitmap(string snapshotSetId, string volumeName, Stream responseStream)
        {
            GetDirectToTargetSession(snapshotSetId).GetWrittenIndividualSnapshotBitmap(VolumeName.UrlDecode(volumeName)).Save(responseStream);
        }

        private ITransferSessionDirectToTarget GetDirectToTargetSession(string snapshotSetId)
        {
            return (ITransferSessionDirectToTarget)GetTransferSession(snapshotSetId);
        }
    }
}
