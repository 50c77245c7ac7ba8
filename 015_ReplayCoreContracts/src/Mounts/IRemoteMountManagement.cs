/*
 * Declares the WCF web management contract for remote mounts. It registers a remote mount point,
 * lists all mount points or one agent's, and disconnects one point, all points or one agent's.
 * Every operation uses POST and declares ServerError as its fault detail.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.Mounts;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Mounts
{
    [ServiceContract(Namespace = Constants.ManagementApiNamespace)]
    [ManagementService("remoteMounts/")]
    [Description("This interface allows managing remote mounted volume images. Through this interface, volume images on remote machines can be mounted and un-mounted.")]
    public interface IRemoteMountManagement
    {
        /// <summary>
        /// The request body carries what is recorded; IRemoteMountService.AddRemoteMountItem takes
        /// the same RemoteMountAddRequest type.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "addRemoteMount")]
        [Description("Add information about remote mount point")]
        [FaultContract(typeof (ServerError))]
        void AddRemoteMount(RemoteMountAddRequest remoteMountAddRequest);

        [WebInvoke(Method = "POST", UriTemplate = "remoteMountInfos")]
        [Description("Gets information about remote mount points")]
        [FaultContract(typeof (ServerError))]
        RemoteMountInfoCollection GetRemoteMounts();

        [WebInvoke(Method = "POST", UriTemplate = "getAgentRemoteMoutns/{agentId}")]
        [Description("Gets information about remote mount points for particular agent")]
        [FaultContract(typeof (ServerError))]
        RemoteMountInfoCollection GetAgentRemoteMounts(string agentId);

        /// <summary>
        /// Both values arrive as URI path strings, while IRemoteMountService.Disconnect takes a
        /// Guid item id and no mount type.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "disconnect/{remoteMountItemId}/mountType/{mountType}")]
        [Description("Disconnect remote mount point")]
        [FaultContract(typeof(ServerError))]
        void Disconnect(string remoteMountItemId, string mountType);

        [WebInvoke(Method = "POST", UriTemplate = "disconnectAll")]
        [Description("Disconnect all remote mount points")]
        [FaultContract(typeof(ServerError))]
        void DisconnectAll();

        /// <summary>
        /// The agent id comes as a path string, while the service overload DisconnectAll(Guid)
        /// takes it typed.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "disconnectAllForAgent/{agentId}")]
        [Description("Disconnect all remote mount points for particular agent")]
        [FaultContract(typeof(ServerError))]
        void DisconnectAllForAgent(string agentId);
    }
}
