using Replay.ServiceHost.Contracts.Services;

namespace Replay.Common.Contracts.NetworkScanner
{
    /// <summary>
    /// Represents an entry point for the functionality of network scanning and caching service
    /// </summary>
    public interface INetworkScannerCacheService : IService
    {
        /// <summary>
        /// Gets cached result of network scanning
        /// </summary>
        ComputerInfoCollection CachedNetworkScanningResult { get; }

        /// <summary>
        /// Start of network scanning cache
        /// </summary>
        void StartCaching();

        /// <summary>
        /// Stop of network scanning cache
        /// </summary>
        void StopCaching();
    }
}
