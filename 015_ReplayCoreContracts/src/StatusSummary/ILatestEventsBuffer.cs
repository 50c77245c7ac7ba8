namespace Replay.Core.Contracts.StatusSummary
{
    using Replay.Core.Contracts.Events;

    /// <summary>Buffers the latest Core events until they are taken.</summary>
    public interface ILatestEventsBuffer
    {
        /// <summary>Takes the events accumulated since the last call.</summary>
        /// <returns>The accumulated events.</returns>
        EventSummariesCollection PopLatestEvents();
    }
}
