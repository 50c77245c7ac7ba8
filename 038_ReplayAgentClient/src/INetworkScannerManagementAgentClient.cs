/*
 * Declares the client contract for a network scanner on the agent. ScanNetwork and
 * GetCachedNetworkScanningResult both return a ComputerInfoCollection, and each has an ETag-taking
 * cached form. StartCaching and StopCaching are argument-less commands. Host name and IP address
 * lookups take and return plain strings. Every call has a Task twin with a Start prefix.
 */
namespace Replay.Agent.Client
{
    using System.Threading.Tasks;
    using WCFClientBase;

    public interface INetworkScannerManagementAgentClient
    {
        void ResetConnection();

        Replay.Common.Contracts.NetworkScanner.ComputerInfoCollection ScanNetwork();

        Task<Replay.Common.Contracts.NetworkScanner.ComputerInfoCollection> StartScanNetwork();

        CachedResponse<Replay.Common.Contracts.NetworkScanner.ComputerInfoCollection> CachedScanNetwork(string knownETag);

        Task<CachedResponse<Replay.Common.Contracts.NetworkScanner.ComputerInfoCollection>> StartCachedScanNetwork(string knownETag);

        /// <summary>
        /// Both lookups work purely on strings, and neither has a cached form.
        /// </summary>
        string GetHostNameByIpAddress(string address);

        Task<string> StartGetHostNameByIpAddress(string address);

        string GetIpAddressByHostName(string hostName);

        Task<string> StartGetIpAddressByHostName(string hostName);

        Replay.Common.Contracts.NetworkScanner.ComputerInfoCollection GetCachedNetworkScanningResult();
        
        Task<Replay.Common.Contracts.NetworkScanner.ComputerInfoCollection>StartGetCachedNetworkScanningResult();

        /// <summary>
        /// This is the ETag form of GetCachedNetworkScanningResult, which is why Cached appears
        /// twice in its name.
        /// </summary>
        CachedResponse<Replay.Common.Contracts.NetworkScanner.ComputerInfoCollection> CachedGetCachedNetworkScanningResult(string knownETag);

        Task<CachedResponse<Replay.Common.Contracts.NetworkScanner.ComputerInfoCollection>> StartCachedGetCachedNetworkScanningResult(string knownETag);

        /// <summary>
        /// StartCaching is the synchronous call, and StartStartCaching is its Task twin, following
        /// the Start prefix used across these clients.
        /// </summary>
        void StartCaching();

        Task StartStartCaching();

        void StopCaching();

        Task StartStopCaching();
    }
}
