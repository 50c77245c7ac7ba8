using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.Resources;
using Replay.Common.Contracts.Win32Api;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Common.Contracts.NetworkScanner
{
    /// <summary>
    /// Represents an entry point for the functionality of network scanning and resolutions of host names and IP addresses
    /// </summary>
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("networkScanner/")]
    [Description("This interface allows to scan Local Area Network or Active Directory to get information about neighbor computers.")]
    public interface INetworkScannerManagement
    {
        /// <summary>
        /// Gets all computers in LAN
        /// </summary>
        [WebGet(UriTemplate = "scanNetwork")]
        [Description("Gets all computers in LAN")]
        [FaultContract(typeof(ServerError))]
        ComputerInfoCollection ScanNetwork();

        /// <summary>
        /// Gets host name by ip address
        /// </summary>
        /// <param name="address">Ip address</param>
        [Description("Gets host name by ip address")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(Method = "POST", UriTemplate = "getHostNameByIpAddress/{address}")]
        string GetHostNameByIpAddress(string address);

        /// <summary>
        /// Gets ip address by host name
        /// </summary>
        /// <param name="hostName">Host name</param>
        [Description("Gets ip address by host name")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(Method = "POST", UriTemplate = "getIpAddressByHostName/{hostName}")]
        string GetIpAddressByHostName(string hostName);

        /// <summary>
        /// Gets cached result of network scanning
        /// </summary>
        [WebGet(UriTemplate = "getCachedNetworkScanningResult")]
        [Description("Get cached result of network scanning")]
        [FaultContract(typeof(ServerError))]
        ComputerInfoCollection GetCachedNetworkScanningResult();

        /// <summary>
        /// Start of network scanning cache
        /// </summary>
        [WebGet(UriTemplate = "startCaching")]
        [Description("Start caching result of network scanning")]
        [FaultContract(typeof (ServerError))]
        void StartCaching();

        /// <summary>
        /// Stop of network scanning cache
        /// </summary>
        [WebGet(UriTemplate = "stopCaching")]
        [Description("Stop caching result of network scanning")]
        [FaultContract(typeof(ServerError))]
        void StopCaching();
    }
}
