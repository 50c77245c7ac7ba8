namespace Cloud.Common.Contracts.OnPremiseApps
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using Cloud.Common.Contracts.Common;

    /// <summary>
    /// The OnPremiseCoreEventsService container.
    /// </summary>
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    [CloudServiceContract(Namespace = "saas", AuthenticationMethods = AuthenticationMethods.CertificateAuthentication)]
    public interface IOnPremiseCoreEventsService : ICloudService
    {
        /// <summary>
        /// The operation which sends core event summaries.
        /// </summary>
        /// <param name="coreId">The core's id needed to send data.</param>
        /// <param name="eventSummaries">The events summaries.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "coreEvents")]
        void SendCoreEvents(Guid coreId, string eventSummaries);
    }
}
