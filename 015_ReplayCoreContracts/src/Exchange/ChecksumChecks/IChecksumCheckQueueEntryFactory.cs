namespace Replay.Core.Contracts.Exchange.ChecksumChecks
{
    /// <summary>
    /// Generates checksum check queue entries.
    /// </summary>
    public interface IChecksumCheckQueueEntryFactory
    {
        /// <summary>
        /// Creates an entry that will run the given checksum check request.
        /// </summary>
        IChecksumCheckQueueEntry Create(ChecksumCheckJobRequest request);
    }
}
