/*
 * Declares the log truncation queue, which mirrors the integrity-check queue but looks entries up
 * by agent rather than by recovery point and adds CancelAll.
 */
using System;
using System.Collections.Generic;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Oracle.LogTruncation
{
    public interface IOracleLogTruncationQueueService : IConfigurableService<OracleLogTruncationQueueServiceConfiguration>
    {
        ICollection<IOracleLogTruncationQueueEntry> QueueContents { get; }

        IOracleLogTruncationQueueEntry EnqueueOracleLogTruncation(OracleLogTruncationJobRequest oracleLogTruncationJobRequest);
        IOracleLogTruncationQueueEntry FindEntry(Guid entryId);

        /// <summary>
        /// This lookup takes the agent id as a string, unlike FindEntry, which takes a Guid.
        /// </summary>
        IOracleLogTruncationQueueEntry FindEntryByAgentId(string agentId);

        void CancelAll();
    }

    public enum OracleLogTruncationQueueEntryStatus
    {
        /// <summary>
        /// This type is declared separately from the integrity-check status, though the five names
        /// and their values 0 to 4 match.
        /// </summary>
        Queued, Running, Canceled, Failed, Succeeded
    }
}
