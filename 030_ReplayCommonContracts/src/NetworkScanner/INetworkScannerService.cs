using Replay.ServiceHost.Contracts.Services;

namespace Replay.Common.Contracts.NetworkScanner
{
    /// <summary>
    /// Represents an entry point for the functionality of network scanning and resolutions of host names and IP addresses
    /// </summary>
    public interface INetworkScannerService : IService
    {
        /// <summary>
        /// Gets collection of computer information
        /// </summary>
        ComputerInfoCollection ScanNetwork();

        /// <summary>
        /// Gets host name by ip address
        /// </summary>
        /// <param name="address">Ip address</param>
        string GetHostNameByIpAddress(string address);

        /// <summary>
        /// Gets ip address by host name
        /// </summary>
        /// <param name="hostName">Host name</param>
        string GetIpAddressByHostName(string hostName);
    }
}
