namespace Replay.Core.Contracts.Transfer
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using Replay.ServiceHost.Contracts.Hosting;

    using WCFClientBase;

    /// <summary>
    /// This interface allows working with the transfer queue. Through this interface, the contents of the transfer queue can be retrieved, all transfers or subset of transfers in queue can be canceled via this interface. In addition, the priority of transfers within the queue can be changed via this interface.
    /// </summary>
    [ServiceContract(Namespace = "http://vendor.example/management/api/2010/05")]
    [Description("This interface allows working with the transfer queue. Through this interface, the contents of the transfer queue can be retrieved, all transfers or subset of transfers in queue can be canceled via this interface. In addition, the priority of transfers within the queue can be changed via this interface.")]
    [ManagementService("xfer/queue/")]
    public interface ITransferQueueManagement
    {
        #region Methods

        /// <summary>
        /// Gets the contents of the transfer queue.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "entries")]
        [Description("Gets the contents of the transfer queue")]
        TransferQueueEntryInfoCollection GetQueueContents();

        /// <summary>
        /// Gets the pending entries in the transfer queue.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "pendingEntries")]
        [Description("Gets the pending entries in the transfer queue")]
        TransferQueueEntryInfoCollection GetPendingQueueEntries();

        /// <summary>
        /// Gets the active entries in the transfer queue.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "activeEntries")]
        [Description("Gets the active entries in the transfer queue")]
        TransferQueueEntryInfoCollection GetActiveQueueEntries();

        /// <summary>
        /// Cancels every transfer in the queue.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(Method = "DELETE", UriTemplate = "entries")]
        [Description("Cancels every transfer in the queue")]
        void CancelAllTransfers();

        /// <summary>
        /// Gets the info for a specific transfer queue entry.
        /// </summary>
        /// <param name="transferId"> The transfer id.</param>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        //Spelling intentional.
        [WebGet(UriTemplate = "entries/{transferid}")]
        [Description("Gets the info for a specific transfer queue entry")]
        TransferQueueEntryInfo GetEntryInfo(string transferId);

        /// <summary>
        /// Cancels the transfer queue entry identified by the transfer ID.
        /// </summary>
        /// <param name="transferId"> The transfer id.</param>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        //Spelling intentional.
        [WebInvoke(Method = "DELETE", UriTemplate = "entries/{transferid}")]
        [Description("Cancels the transfer queue entry identified by the transfer ID")]
        void CancelTransfer(string transferId);

        /// <summary>
        /// Adjusts the priority of the transfer in the queue.
        /// </summary>
        /// <param name="transferId">The transfer ID.</param>
        /// <param name="priorityChange">The priority change.</param>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(Method = "POST", UriTemplate = "entries/{transferid}")]
        [Description("Adjusts the priority of the transfer in the queue")]
        void AdjustTransferPriority(string transferId, ChangeTransferPriorityRequest priorityChange);

        /// <summary>
        /// Gets the configuration of the transfer queue.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "config")]
        [Description("Gets the configuration of the transfer queue")]
        TransferQueueServiceConfiguration GetQueueConfiguration();

        /// <summary>
        /// Sets the configuration of the transfer queue.
        /// </summary>
        /// <param name="config">Transfer queue service configuration.</param>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(Method = "POST", UriTemplate = "config")]
        [Description("Sets the configuration of the transfer queue")]
        void SetQueueConfiguration(TransferQueueServiceConfiguration config);

        #endregion
    }
}
