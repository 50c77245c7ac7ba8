using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Export
{
    using System.ComponentModel;

    /// <summary>
    /// Interface with methods for managing export queue.
    /// </summary>
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("export/queue/")]
    [Description("This interface allows working with the VM export queue. " +
                 "Through this interface, the configuration for the export queue can be retrieved and set. " +
                 "In addition, the contents of the export queue can be retrieved, all exports or subset of exports in queue can be canceled via this interface.")]
    public interface IExportQueueManagement
    {
        /// <summary>
        /// Gets information about the entries present in the queue.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "entries")]
        [Description("Gets the contents of the export queue.")]
        [FaultContract(typeof(ServerError))]
        ExportQueueEntryInfoCollection GetQueueContents();

        /// <summary>
        /// Cancels all queue entries.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "entries")]
        [Description("Cancels every export in the queue.")]
        [FaultContract(typeof(ServerError))]
        void CancelAllExports();

        /// <summary>
        /// Gets information about an export queue entry.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "entries/{exportid}")]
        [Description("Gets the info for a specific export queue entry.")]
        [FaultContract(typeof(ServerError))]
        ExportQueueEntryInfo GetEntryInfo(string exportId);

        /// <summary>
        /// Cancels the queue entries identified by the export IDs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "entries/cancel")]
        [Description("Cancels the export queue entrys identified by the export IDs.")]
        [FaultContract(typeof(ServerError))]
        void CancelExports(CancelExportsRequest request);

        /// <summary>
        /// Gets the configuration for the export queue.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "config")]
        [Description("Gets the configuration of the VM export queue.")]
        [FaultContract(typeof(ServerError))]
        ExportQueueServiceConfiguration GetConfiguration();

        /// <summary>
        /// Sets the configuration for the export queue.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "config")]
        [Description("Sets the configuration of the VM export queue.")]
        [FaultContract(typeof(ServerError))]
        void SetConfiguration(ExportQueueServiceConfiguration config);

        /// <summary>
        /// Gets deploy queue entry info.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "deployentries/{deployId}")]
        [Description("Gets the info for a specific deploy queue entry.")]
        [FaultContract(typeof(ServerError))]
        DeployQueueEntryInfo GetDeployEntryInfo(string deployId);

        /// <summary>
        /// Gets deploy queue contents.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "deployentries")]
        [Description("Gets the contents of the deploy queue.")]
        [FaultContract(typeof(ServerError))]
        DeployQueueEntryInfoCollection GetDeployQueueContents();

        /// <summary>
        /// Gets the minutes of timeout to reattempt an export for any queue
        /// entry failed with HTTP 429 during request submission phase.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "config/retryminutes")]
        [Description("Gets the minutes of Export retry timeout configuration.")]
        [FaultContract(typeof(ServerError))]
        uint GetExportRetryTimeoutMinutes();

        /// <summary>
        /// Sets the minutes of timeout to reattempt an export for any queue
        /// entry failed with HTTP 429 during request submission phase.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "config/retryminutes/{minutes}")]
        [Description("Sets the minutes of Export retry timeout configuration.")]
        [FaultContract(typeof(ServerError))]
        void SetExportRetryTimeoutMinutes(string minutes);
    }
}
