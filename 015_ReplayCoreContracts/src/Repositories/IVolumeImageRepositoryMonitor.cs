namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Interface provide methods that monitor status of volume image repository.
    /// </summary>
    public interface IVolumeImageRepositoryMonitor
    {
        /// <summary>
        /// Starts monitoring of unmounted event of VIR.
        /// </summary>
        void StartMonitoringUnmountedEvent();

        /// <summary>
        /// Stops monitoring of unmounted event.
        /// </summary>
        void StopMonitoringUnmountedEvent();
    }
}
