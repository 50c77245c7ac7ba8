/*
 * Builds an integrity-check queue entry from a job request.
 */
namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    public interface IOracleIntegrityCheckQueueEntryFactory
    {
        IOracleIntegrityCheckQueueEntry Create(OracleIntegrityCheckJobRequest request);
    }
}
