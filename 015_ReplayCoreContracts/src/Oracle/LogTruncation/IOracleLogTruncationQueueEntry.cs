/*
 * Describes one queued log truncation for an agent, with its job, a settable status, the last
 * error and a Completed event. It can be started, canceled or given a new request.
 */
namespace Replay.Core.Contracts.Oracle.LogTruncation
{
    using System;

    public interface IOracleLogTruncationQueueEntry
    {
        event EventHandler Completed;
        Guid AgentId { get; }

        IOracleLogTruncationJob OracleLogTruncationJob { get; }

        Guid Id { get; }
        OracleLogTruncationQueueEntryStatus Status { get; set; }
        Exception LastError { get; }

        void Cancel();
        void StartOracleLogTruncation();
        void UpdateRequest(OracleLogTruncationJobRequest newRequest);
    }
}
