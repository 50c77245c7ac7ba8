/*
 * Declares a WCF management contract for the replay engine. Two operations read and replace its
 * ReplayEngineConfiguration through the same "config" template, and two list the live connections
 * and close one by its id. Each operation names ServerError as its fault contract, so a failure
 * reaches WCF clients as a typed fault with that detail.
 */
namespace Replay.Core.Contracts.ReplayEngine
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Replay.ServiceHost.Contracts.Hosting;
    using WCFClientBase;

    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("replayEngine/")]
    [Description("This interface allows configuring and monitoring the Replay Engine. Through this interface, the Replay Engine configuration can be retrieved and set. In addition, all active connections to the Replay Engine can be retrieved and a specified active connection can be closed via this interface.")]
    public interface IReplayEngineManagement
    {
        [WebGet(UriTemplate = "config")]
        [Description("Retrieves the current configuration of the Replay Engine service.")]
        [FaultContract(typeof(ServerError))]
        ReplayEngineConfiguration GetConfiguration();

        /// <summary>
        /// Shares the "config" template with GetConfiguration. Only the HTTP method, POST rather
        /// than GET, decides whether the call reads or replaces the configuration.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "config")]
        [Description("Sets the configuration of the service.")]
        [FaultContract(typeof(ServerError))]
        void SetConfiguration(ReplayEngineConfiguration configuration);

        [WebGet(UriTemplate = "connections")]
        [Description("Gets a list of the active connections to the Replay Engine service.")]
        [FaultContract(typeof(ServerError))]
        ReplayEngineConnectionInfoCollection GetConnections();

        /// <summary>
        /// WCF binds UriTemplate path variables to string parameters, so the id from
        /// "connections/{id}" arrives as text and is not parsed here.
        /// </summary>
        [WebInvoke(Method = "DELETE", UriTemplate = "connections/{id}")]
        [Description("Forcibly closes an existing connection to the Rapid Recovery Engine.")]
        [FaultContract(typeof(ServerError))]
        void CloseConnection(string id);
    }
}
