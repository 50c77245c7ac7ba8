/*
 * Builds a log truncation queue entry from a job request.
 */
namespace Replay.Core.Contracts.Oracle.LogTruncation
{
    public interface IOracleLogTruncationQueueEntryFactory
    {
        IOracleLogTruncationQueueEntry Create(OracleLogTruncationJobRequest request);
    }
}
