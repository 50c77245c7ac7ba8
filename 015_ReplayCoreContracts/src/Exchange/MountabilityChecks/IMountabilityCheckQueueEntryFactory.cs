namespace Replay.Core.Contracts.Exchange.MountabilityChecks
{
    /// <summary>
    /// Generates mountability check queue entries.
    /// </summary>
    public interface IMountabilityCheckQueueEntryFactory
    {
        /// <summary>
        /// Creates an entry that will run the given mountability check request.
        /// </summary>
        IMountabilityCheckQueueEntry Create(MountabilityCheckJobRequest mountabilityCheckJobRequest, IMountabilityCheckQueueService mountabilityQueueService);
    }
}
