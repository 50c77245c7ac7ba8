using System.ServiceModel;
using System.ServiceModel.Web;
using Cloud.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;

namespace Cloud.DRaaS.Common.Contracts.Info
{
    /// <summary>
    /// Tells clients where the storage service that serves them is reached, and forgets clients that leave.
    /// </summary>
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    [CloudServiceContract(Namespace = "draas", ApplicationName = "Services")]
    public interface IInfoService : ICloudService
    {
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "getStorageServiceExternalAddress")]
        string GetStorageServiceExternalAddress(ServiceClientId clientId);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "unregisterClientId")]
        void UnregisterClientId(ServiceClientId clientId);
    }
}
