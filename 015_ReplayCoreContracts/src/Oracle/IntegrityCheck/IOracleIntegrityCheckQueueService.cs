/*
 * Declares the queue that holds integrity-check entries, configured through
 * OracleIntegrityCheckQueueServiceConfiguration. Entries are enqueued from a request and can be
 * looked up by entry id or by recovery point id.
 */
using System;
using System.Collections.Generic;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    public interface IOracleIntegrityCheckQueueService : IConfigurableService<OracleIntegrityCheckQueueServiceConfiguration>
    {
        ICollection<IOracleIntegrityCheckQueueEntry> QueueContents { get; }

        IOracleIntegrityCheckQueueEntry EnqueueOracleIntegrityCheck(OracleIntegrityCheckJobRequest oracleIntegrityCheckJobRequest);
        IOracleIntegrityCheckQueueEntry FindEntry(Guid entryId);
        IOracleIntegrityCheckQueueEntry FindEntryByRecoveryPoint(string recoveryPointId);
    }

    public enum OracleIntegrityCheckQueueEntryStatus
    {
        /// <summary>
        /// The underlying values follow declaration order, from Queued = 0 through Succeeded = 4.
        /// </summary>
        Queued, Running, Canceled, Failed, Succeeded
    }
}
