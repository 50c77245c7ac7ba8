namespace Cloud.Common.Contracts.OnPremiseApps
{
    using System.IO;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using Cloud.Common.Contracts.Common;
    using Cloud.Common.Contracts.PhoneHome.ResponseData;

    /// <summary>
    /// The OnPremiseCoreMetaDataService container.
    /// </summary>
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    [CloudServiceContract(Namespace = "saas", TransferMode = TransferMode.Streamed, MaxReceivedMessageSize = 62914560L, AuthenticationMethods = AuthenticationMethods.CertificateAuthentication)]
    public interface IOnPremiseCoreMetadataService : ICloudService
    {
        /// <summary>
        /// The operation which sends core metadata using stream and sends Phone Home info back.
        /// </summary>
        /// <param name="inputCoreMetadataStream">The core metadata stream.</param>
        /// <returns>The Phone Home info.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "core-metadata-with-phone-home")]
        HeartBeatResult SendCoreMetadataWithPhoneHome(Stream inputCoreMetadataStream);

        /// <summary>
        /// The operation which sends core metadata using stream.
        /// </summary>
        /// <param name="inputCoreMetadataStream">The core metadata stream.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "coreMetadata")]
        void SendCoreMetadata(Stream inputCoreMetadataStream);

        /// <summary>
        /// The operation which sends agent metadata using stream.
        /// </summary>
        /// <param name="inputBulkAgentDataStream">The stream with agent metadata collection.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "agentMetadata")]
        void SendAgentMetadata(Stream inputBulkAgentDataStream);
    }
}
