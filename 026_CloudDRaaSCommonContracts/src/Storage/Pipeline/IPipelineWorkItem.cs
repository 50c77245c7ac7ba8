using System;
using System.Threading;

namespace Cloud.DRaaS.Common.Contracts.Storage.Pipeline
{
    /// <summary>
    /// Interface of pipeline work item.
    /// </summary>
    public interface IPipelineWorkItem
    {
        /// <summary>
        /// Gets the work item state.
        /// </summary>
        PipelineWorkItemState State { get; }

        /// <summary>
        /// Gets the action delegate.
        /// </summary>
        Action Action { get; }

        /// <summary>
        /// Gets the failure.
        /// </summary>
        Exception Failure { get; }

        /// <summary>
        /// Execution time for failed and successfully completed action.
        /// </summary>
        TimeSpan ExecutionTime { get; }

        /// <summary>
        /// <c>true</c> if state represents action completion (either successful or with failure);
        /// <c>false</c> otherwise.
        /// </summary>
        bool IsCompleted { get; }

        /// <summary>
        /// Waits until action is completed or the wait is cancelled.
        /// </summary>
        /// <param name="cancellationToken">Token which cancels the wait.</param>
        void Wait(CancellationToken cancellationToken);
    }
}
