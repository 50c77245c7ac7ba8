using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Contracts.Storage;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Agent.Management.Transfer
{
    /// <summary>
    /// The agent's transfer management service: snapshots that the core takes and reads.
    /// </summary>
    public class TransferManagement : TransferManagementBase, ITransferManagement, IManagementService
    {
        public TransferManagement(
            IClientCertificateAuthenticator clientCertificateAuthenticator,
            ITransferService transferService,
            IDriversService driversService,
            IIncompatibleProductsService incompatibleProductsService,
            IStorageService storageService)
            : base(clientCertificateAuthenticator, transferService, driversService, incompatibleProductsService, storageService)
        {
        }
    }
}
