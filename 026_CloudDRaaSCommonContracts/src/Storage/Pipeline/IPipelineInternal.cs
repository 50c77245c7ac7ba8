namespace Cloud.DRaaS.Common.Contracts.Storage.Pipeline
{
    /// <summary>
    /// Kept separate from IPipeline so that ordinary callers cannot stop the worker.
    /// </summary>
    public interface IPipelineInternal
    {
        /// <summary>
        /// Stops worker task and wait for it to finish.
        /// </summary>
        void StopWorkerTask();
    }
}
