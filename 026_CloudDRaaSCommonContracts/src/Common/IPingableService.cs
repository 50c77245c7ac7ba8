/*
 * Adds a GET ping operation that returns a string; the archive, commands and application manager
 * contracts inherit it.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Cloud.DRaaS.Common.Contracts.Common
{
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    public interface IPingableService
    {
        [OperationContract]
        [WebGet(UriTemplate = "ping")]
        string Ping();
    }
}
