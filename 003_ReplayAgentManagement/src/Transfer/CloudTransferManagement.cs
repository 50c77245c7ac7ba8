using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Agent.Management.Transfer
{
    /// <summary>
    /// The agent's direct-to-cloud transfer service: the snapshot calls, and the cloud calls that
    /// each go to the snapshot set's cloud session.
    /// </summary>
    public class CloudTransferManagement : TransferManagementBase, ICloudTransferManagement, IManagementService
    {
        public CloudTransferManagement(
            IClientCertificateAuthenticator clientCertificateAuthenticator,
            ITransferService transferService,
            IDriversService driversService,
            IIncompatibleProductsService incompatibleProductsService,
            IStorageService storageService)
            : base(clientCertificateAuthenticator, transferService, driversService, incompatibleProductsService, storageService)
        {
        }

        public void ConnectToCloud(string snapshotSetId, CloudConnectionParameters connectionInfo)
        {
            GetCloudSession(snapshotSetId).ConnectToCloud(connectionInfo);
        }

        public void StartDataTransfer(string snapshotSetId, string volumeName, CloudVolumeTransferParameters transferInfo)
        {
            GetCloudSession(snapshotSetId).StartDataTransfer(VolumeName.UrlDecode(volumeName), transferInfo);
        }

        public TransferProgressInfo GetDataTransferProgress(string snapshotSetId)
        {
            return GetCloudSession(snapshotSetId).GetDataTransferProgress();
        }

        private ICloudTransferSession GetCloudSession(string snapshotSetId)
        {
            return (ICloudTransferSession)GetTransferSession(snapshotSetId);
        }
    }
}
