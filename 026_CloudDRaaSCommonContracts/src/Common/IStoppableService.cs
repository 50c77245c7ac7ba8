/*
 * Declares operations to stop a service with a reason and to restore its activities by service
 * number. Both are POSTs that take their argument from the query string.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Cloud.DRaaS.Common.Contracts.Common
{
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    public interface IStoppableService
    {
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "stopService?serviceStopReason={serviceStopReason}")]
        void StopService(ServiceStopReason serviceStopReason);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "restoreServiceActivities?serviceNumber={serviceNumber}")]
        void RestoreServiceActivities(UInt32 serviceNumber);
    }
}
