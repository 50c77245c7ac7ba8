/*
 * Combines the parent background job and prolonged action contracts, adding the source agent's id.
 */
using System;

namespace Replay.Core.Contracts.Transfer
{
    using BackgroundJobs;

    /// <summary>
    /// Transfers job interface.
    /// </summary>
    public interface ITransferJob : IParentBackgroundJob, IProlongedAction
    {
        Guid SourceAgentId { get; }
    }
}
