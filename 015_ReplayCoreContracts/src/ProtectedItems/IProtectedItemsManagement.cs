/*
 * Exposes one GET operation at allItems under the protectedItems management path. It returns the
 * whole protected items tree rooted at ProtectedItemsRoot and declares ServerError as its fault.
 * Unlike the other management contracts here, it derives from IManagementService.
 */
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.ProtectedItems
{
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("protectedItems/")]
    [Description("This interface allows retrieving the protected items tree. Protected items can include Agents, clusters, cluster nodes, and groups.")]
    public interface IProtectedItemsManagement: IManagementService
    {
        [WebGet(UriTemplate = "allItems")]
        [Description("Gets the protected items tree")]
        [FaultContract(typeof(ServerError))]
        ProtectedItemsRoot GetProtectedItems();
    }
}
