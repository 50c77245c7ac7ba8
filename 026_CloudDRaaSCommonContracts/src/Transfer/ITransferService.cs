/*
 * Declares the transfer service contract, reached over TCP with HTTP fallback, using streamed
 * transfer with 10-minute send and receive timeouts and messages capped at
 * StorageServiceConstants.MaxReceivedMessageSize (68,157,440 bytes). Operations come in start and
 * finish pairs for whole transfers, single volume image transfers, concurrent volume image
 * transfers and client replications. Client replication also has a keep-alive call that uses the
 * same request type. CommitVolumes takes a separate commit request for volume image transfers.
 */
using System.IO;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;

using Cloud.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    [CloudServiceContract(Namespace = "draas",
        ApplicationName = "Services",
        ListenerOptions = ListenerOptions.TcpWithHttpFallback,
        AuthenticationMethods = AuthenticationMethods.Anonymous,
        TransferMode = TransferMode.Streamed,
        MaxReceivedMessageSize = StorageServiceConstants.MaxReceivedMessageSize,
        SendTimeoutMinutes = 10,
        ReceiveTimeoutMinutes = 10,
        HttpMessageFormat = WebMessageFormat.Xml)]
    public interface ITransferService : ICloudService, IPingableService, IStoppableService
    {
        #region Transfer operations

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "startTransfer")]
        TransferInfo StartTransfer(StartTransferRequest request);

        /// <summary>
        /// Takes the request as a raw stream, which is the call's only input, so every request
        /// field must be encoded in its bytes. It returns the same TransferInfo as StartTransfer.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "startTransferStreamed")]
        TransferInfo StartTransferStreamed(Stream request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "finishTransfer")]
        void FinishTransfer(FinishTransferRequest request);

        /// <summary>
        /// The start and finish calls take the same VolumeImageTransferRequest type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "startVolumeTransfer")]
        VolumeTransferInfo StartVolumeImageTransfer(VolumeImageTransferRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "finishVolumeTransfer")]
        void FinishVolumeImageTransfer(VolumeImageTransferRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "startClientReplication")]
        void StartClientReplication(ClientReplicationRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "finishClientReplication")]
        void FinishClientReplication(ClientReplicationRequest request);

        /// <summary>
        /// Uses the same ClientReplicationRequest as the start and finish calls of the replication.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "keepAliveClientReplication")]
        void KeepAliveClientReplication(ClientReplicationRequest request);

        /// <summary>
        /// Concurrent counterpart of the volume image pair, with the same request and result types.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "startConcurrentVolumeImageTransfer")]
        VolumeTransferInfo StartConcurrentVolumeImageTransfer(VolumeImageTransferRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "finishConcurrentVolumeImageTransfer")]
        void FinishConcurrentVolumeImageTransfer(VolumeImageTransferRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "commitVolumes")]
        void CommitVolumes(CommitVolumeImageTransferRequest request);
        #endregion
    }
}
