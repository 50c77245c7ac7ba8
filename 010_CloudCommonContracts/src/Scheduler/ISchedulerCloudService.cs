namespace Cloud.Common.Contracts.Scheduler
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using Cloud.Common.Contracts.Common;

    /// <summary>
    /// Available methods for Service service.
    /// </summary>
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    [CloudServiceContract(Namespace = "saas", AuthenticationMethods = AuthenticationMethods.CertificateAuthentication)]
    public interface ISchedulerCloudService : ICloudService
    {
        /// <summary>
        /// A test service call.
        /// </summary>
        /// <returns>The current time on <seealso cref="ISchedulerCloudService" /> service side.</returns>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "/test")]
        DateTime Test();
    }
}
