/*
 * Opens upload writers against a cloud storage service for one set of connection parameters and
 * one client id. The constructor rejects parameters without connection info and checks or installs
 * the client certificate once. CreateFileWriter then builds a fresh communication client and
 * storage service client on each call and verifies the connection. It hands the client to a
 * CloudSnapshotFileWriter, which disposes it later.
 */
using System;
using Replay.Agent.Contracts.Transfer;
using Cloud.Common.Communication.Wcf.Draas;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;
using Cloud.DRaaS.Common.StorageService.Client;
using Cloud.DRaaS.Common.StorageService.Common;
using Replay.Common.Containers.Contracts.Memory;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Certificates;

namespace Replay.Agent.Implementation.Transfer.Cloud
{
    public class CloudConnection : ICloudConnection
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private readonly CloudConnectionParameters _cloudConnectionParameters;
        private readonly ClientId _clientId;
        private readonly IMemoryAllocator _memoryAllocator;

        public CloudConnection(CloudConnectionParameters cloudConnectionParameters, ClientId clientId, IMemoryAllocator memoryAllocator)
        {
            _clientId = clientId;
            _memoryAllocator = memoryAllocator;
            _cloudConnectionParameters = cloudConnectionParameters;

            // Checked before the certificate step, because that step dereferences ConnectionInfo.
            if (_cloudConnectionParameters.ConnectionInfo == null)
            {
                throw new ArgumentException(TransferLocalization.CloudConnectionInfoMissing, "cloudConnectionParameters");
            }

            _cloudConnectionParameters.ConnectionInfo.ValidateOrInstallClientCertificate();
        }

        public ICloudSnapshotFileWriter CreateFileWriter(CloudVolumeTransferParameters transferInfo)
        {
            IStorageServiceClientInternal client = null;
            // Each call gets its own clients, so writers never share a connection. The one memory
            // allocator is shared by the deduplicator, the stream composer and the client.
            var communicationClient = new StorageServiceCommunicationClientMono(_cloudConnectionParameters.ConnectionInfo.Address, _clientId);
            client = new StorageServiceClient(new RequestResponseStreamComposer(new DataStreamDeduplicator(_memoryAllocator), _memoryAllocator), communicationClient, _memoryAllocator, _clientId);

            // When the connection is not alive, Ping is used only to log the underlying
            // CommunicationException. Whatever Ping does, the method then throws
            // InvalidOperationException and returns no writer.
            if (!client.IsConnectionAlive())
            {
                try
                {
                    communicationClient.Ping();
                }
                catch (System.ServiceModel.CommunicationException ex)
                {
                    _logger.ErrorException(ex, "Following is the cause of failed cloud service connection.");
                }

                throw new System.InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Failed to create file writer. Cloud service connection failed."));
            }

            return new CloudSnapshotFileWriter(client, transferInfo);
        }
    }
}
