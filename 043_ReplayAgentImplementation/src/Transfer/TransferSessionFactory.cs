/*
 * Chooses and starts the kind of transfer session a snapshot request asks for, passing along the
 * services it was built with. The request's flags are checked in a fixed order, direct-to-target,
 * then cloud, then self backup, and the first one set decides. A request with none of them set
 * gets the standard TransferSession, which serves data to the core from a local data server. The
 * O3E credentials holder comes from the global container on each call instead of the constructor.
 */
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.ShadowCopy;
using Replay.Agent.Contracts.Transfer;
using System.Threading;
using System.Net;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Transfer;
using Replay.Agent.Implementation.Transfer.Cloud;
using Replay.Agent.Implementation.Transfer.SelfBackup;
using Replay.Agent.Contracts.Metadata;

namespace Replay.Agent.Implementation.Transfer
{
    public class TransferSessionFactory : ITransferSessionFactory
    {
        private readonly IShadowCopyService _shadowCopyService;
        private readonly IDriversService _driversService;
        private readonly IStorageService _storageService;
        /// <summary>
        /// Used only by the standard session, which creates its own data server.
        /// </summary>
        private readonly ITransferDataServerFactory _transferDataServerFactory;
        private readonly Common.Contracts.TevoLib.ITevoLibWrapper _driverApi;
        /// <summary>
        /// Passed only to direct-to-target sessions.
        /// </summary>
        private readonly IO3EConnectionFactory _connectionFactory;
        /// <summary>
        /// Passed only to cloud sessions.
        /// </summary>
        private readonly ICloudConnectionFactory _cloudConnectionFactory;
        private readonly IBlockChecksumReaderFactory _blockChecksumReaderFactory;
        /// <summary>
        /// Passed only to self-backup sessions.
        /// </summary>
        private readonly IAgentMetadataService _agentMetadataService;

        public TransferSessionFactory(IShadowCopyService shadowCopyService,
            IDriversService driversService,
            IStorageService storageService,
            ITransferDataServerFactory transferDataServerFactory,
            Common.Contracts.TevoLib.ITevoLibWrapper driverApi,
            IO3EConnectionFactory connectionFactory,
            ICloudConnectionFactory cloudConnectionFactory, 
            IBlockChecksumReaderFactory blockChecksumReaderFactory,
            IAgentMetadataService agentMetadataService)
        {
            _shadowCopyService = shadowCopyService;
            _driversService = driversService;
            _storageService = storageService;
            _transferDataServerFactory = transferDataServerFactory;
            _driverApi = driverApi;
            _connectionFactory = connectionFactory;
            _cloudConnectionFactory = cloudConnectionFactory;
            _blockChecksumReaderFactory = blockChecksumReaderFactory;
            _agentMetadataService = agentMetadataService;
        }

        /// <summary>
        /// coreIPAddress reaches only the standard session; the other three kinds do not receive
        /// it.
        /// </summary>
        public ITransferSessionBase StartTransferSession(string agentHostName, IPAddress coreIPAddress, TakeSnapshotRequest request, CancellationToken cancellationToken, AgentTransferSettings transferSettings)
        {
            // Resolved before any flag is checked, so it is looked up even when the request is not
            // direct-to-target.
            var o3eServerCredentialsHolder = Common.Ioc.Container.Current.Resolve<IO3EServerCredentialsHolder>();
            // Example: a request with both PerformDirectToTargetTransfer and PerformCloudTransfer
            // set starts a direct-to-target session, because this check comes first.
            if (request.PerformDirectToTargetTransfer)
            {
                return TransferSessionDirectToTarget.StartTransferSession(agentHostName, request, cancellationToken, _shadowCopyService, _driversService, _storageService, _driverApi, transferSettings, _connectionFactory, o3eServerCredentialsHolder, _blockChecksumReaderFactory);
            }
            
            if (request.PerformCloudTransfer)
            {
                return CloudTransferSession.StartTransferSession(agentHostName, request, cancellationToken, _shadowCopyService, _driversService, _storageService, _driverApi, transferSettings, _cloudConnectionFactory, _blockChecksumReaderFactory);
            }

            // Reached only when neither direct-to-target nor cloud transfer is requested.
            if (request.PerformSelfBackup)
            {
                return TransferSessionSelfBackup.StartTransferSession(agentHostName, request, cancellationToken, _shadowCopyService, _driversService, _storageService, _driverApi, transferSettings, _blockChecksumReaderFactory, _agentMetadataService);
            }

            // Fallback for requests with none of the three flags set.
            return TransferSession.StartTransferSession(agentHostName, coreIPAddress, request, cancellationToken, _shadowCopyService, _driversService, _storageService, _transferDataServerFactory, _driverApi, transferSettings, _blockChecksumReaderFactory);
        }
    }
}
