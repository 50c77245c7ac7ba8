using System;

namespace Cloud.DRaaS.Common.Contracts.Storage.Pipeline
{
    /// <summary>
    /// Interface of pipeline worker.
    /// </summary>
    public interface IPipeline : IDisposable
    {
        #region Events

        /// <summary>
        /// This is triggered upon processing each work item.
        /// </summary>
        event EventHandler<IPipelineWorkItem> WorkItemProcessed;

        #endregion Events

        #region Worker thread methods

        /// <summary>
        /// Schedules a work item execution in pipeline's worker thread dedicated for queueing actions
        /// in the right order.
        /// </summary>
        /// <param name="workItem">Work item which needs to be queued for execution.</param>
        void EnqueueWorkItem(IPipelineWorkItem workItem);

        #endregion Worker thread methods
    }
}
