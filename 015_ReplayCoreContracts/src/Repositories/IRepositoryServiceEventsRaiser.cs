namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// This is the publisher side of IRepositoryServiceEventsProvider.DeleteRepositoryStarted.
    /// </summary>
    public interface IRepositoryServiceEventsRaiser
    {
        /// <summary>
        /// Occurs when deleting of repository was started
        /// </summary>
        /// <param name="eventArgs"></param>
        void OnDeletingRepositoryStarted(DeleteRepositoryStartedEventArgs eventArgs);
    }
}
