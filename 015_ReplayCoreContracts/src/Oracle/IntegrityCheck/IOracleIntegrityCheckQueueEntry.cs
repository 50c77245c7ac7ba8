/*
 * Describes one queued integrity check for an agent's recovery point. It carries the job, a
 * settable status from OracleIntegrityCheckQueueEntryStatus, the last error and a Completed event,
 * and it can be started, canceled or given a new request.
 */
namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    using System;

    public interface IOracleIntegrityCheckQueueEntry
    {
        event EventHandler Completed;

        Guid AgentId { get; }

        string RecoveryPointId { get; }

        IOracleIntegrityCheckJob OracleIntegrityCheckJob { get; }

        Guid Id { get; }
        OracleIntegrityCheckQueueEntryStatus Status { get; set; }
        Exception LastError { get; }

        void Cancel();
        void StartOracleIntegrityCheck();
        void UpdateRequest(OracleIntegrityCheckJobRequest newRequest);
    }
}
