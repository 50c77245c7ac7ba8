namespace Cloud.DRaaS.Common.Contracts.Storage.Pipeline
{
    /// <summary>
    /// Lifetime state of pipelined work item.
    /// <para>
    /// Normal lifetime goes like None -> Created -> Pending -> Executing -> Completed.
    /// But while being in Pending state, it may also transition directly to Failed if pipeline is being stopped.
    /// </para>
    /// </summary>
    public enum PipelineWorkItemState
    {
        /// <summary>
        /// None is the default (0). The members after it are implicit and follow the lifetime order
        /// described above.
        /// </summary>
        None = 0,
        Created,
        Pending,
        Executing,
        Completed,
        /// <summary>
        /// Reachable from Pending without passing through Executing.
        /// </summary>
        Failed,
    }
}
