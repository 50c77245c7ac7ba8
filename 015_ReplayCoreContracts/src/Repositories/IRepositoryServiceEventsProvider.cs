using System;
using System.Dynamic;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// This is the subscriber-side view. IRepositoryServiceEventsRaiser fires the same event.
    /// </summary>
    public interface IRepositoryServiceEventsProvider
    {
        /// <summary>
        /// This event is fired when deleting of repository was started.
        /// </summary>
        event EventHandler<DeleteRepositoryStartedEventArgs> DeleteRepositoryStarted;
    }
}
