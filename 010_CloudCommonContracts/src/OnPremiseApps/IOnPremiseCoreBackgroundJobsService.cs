namespace Cloud.Common.Contracts.OnPremiseApps
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using Cloud.Common.Contracts.Common;

    /// <summary>
    /// The OnPremiseCoreBackgroundJobsService container.
    /// </summary>
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    [CloudServiceContract(Namespace = "saas", AuthenticationMethods = AuthenticationMethods.CertificateAuthentication)]
    public interface IOnPremiseCoreBackgroundJobsService : ICloudService
    {
        /// <summary>
        /// The operation which sends core background jobs summaries.
        /// </summary>
        /// <param name="coreId">The core's id needed to send data.</param>
        /// <param name="backgroundJobs">The jobs summaries.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "coreJobs")]
        void SendCoreJobs(Guid coreId, string backgroundJobs);
    }
}
