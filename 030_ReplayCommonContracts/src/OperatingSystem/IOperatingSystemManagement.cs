using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.AD;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Win32Api;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Common.Contracts.OperatingSystem
{
    /// <summary>
    /// Represents entry point for functionality related to Operating System configuration and management
    /// </summary>
     [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
     [ManagementService("operatingSystem/")]
     [Description("Represents an entry point for functionality related to Operating System configuration and management")]
    public interface IOperatingSystemManagement
    {
        /// <summary>
        /// Logs off currently logged in user
        /// </summary>
        [Description("Logs off currently logged in user")]
        [WebGet(UriTemplate = "logoff")]
        [FaultContract(typeof(ServerError))]
        void LogOff();

        /// <summary>
        /// Reboots the system
        /// </summary>
        [Description("Reboots the system")]
        [WebGet(UriTemplate = "reboot")]
        [FaultContract(typeof(ServerError))]
        void Reboot();

        /// <summary>
        /// Validates join domain parameters
        /// </summary>
        [WebInvoke(UriTemplate = "validateJoinDomainParameters", Method = "POST")]
        [Description("Validates join domain parameters")]
        [FaultContract(typeof(ServerError))]
        void ValidateJoinDomainParameters(HostNameDomainNameValidationParameters hostNameDomainNamePair);

        /// <summary>
        /// Validates if the domain controller is reachable and the provided credentials are valid
        /// </summary>
        [Description("Validates if the domain controller is reachable and the provided credentials are valid")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "validateDomainCredentials", Method = "POST")]
        void ValidateDomainCredentials(GetDomainInfoRequest request);
        
        /// <summary>
        /// Checks of the machine is joined to any domain
        /// </summary>
        [WebGet(UriTemplate = "isMachineJoinedDomain")]
        [Description("Checks of the machine is joined to any domain")]
        [FaultContract(typeof(ServerError))]
        bool IsMachineJoinedDomain();

        /// <summary>
        /// Set new host name (NetBIOS name)
        /// </summary>
        [Description("Set new host name (NetBIOS name)")]
        [WebGet(UriTemplate = "setHostName")]
        [FaultContract(typeof(ServerError))]
        void SetHostName(string hostName);

        /// <summary>
        /// Get new host name (NetBIOS name)
        /// </summary>
        [Description("Get new host name (NetBIOS name)")]
        [WebGet(UriTemplate = "getHostName")]
        [FaultContract(typeof(ServerError))]
        string GetHostName();

        /// <summary>
        /// Join the domain
        /// </summary>
        [Description("Join the domain")]
        [WebInvoke(Method = "POST", UriTemplate = "joinDomain/{domainName}")]
        [FaultContract(typeof(ServerError))]
        void JoinDomain(string domainName, BaseCredentials credentials);

        /// <summary>
        /// Gets physical NICs settings
        /// </summary>
        [Description("Gets physical NICs settings")]
        [WebInvoke(Method = "POST", UriTemplate = "getPhysicalNetworkAdaptersSettings")]
        [FaultContract(typeof(ServerError))]
        NetworkAdapterSettingsCollection GetPhysicalNetworkAdaptersSettings();

        /// <summary>
        /// Gets virtual NICs settings
        /// </summary>
        [Description("Gets virtual NICs settings")]
        [WebInvoke(Method = "POST", UriTemplate = "getVirtualNetworkAdaptersSettings")]
        [FaultContract(typeof(ServerError))]
        NetworkAdapterSettingsCollection GetVirtualNetworkAdaptersSettings();

        /// <summary>
        /// Configures network adapters
        /// </summary>
        [Description("Configures network adapters")]
        [WebInvoke(Method = "POST", UriTemplate = "configureNetworkAdapters")]
        [FaultContract(typeof(ServerError))]
        void ConfigureNetworkAdapters(NetworkAdapterSettingsCollection adapterSettings);

        /// <summary>
        /// Configures NIC teaming
        /// </summary>
        [Description("Configures NIC teaming")]
        [WebInvoke(Method = "POST", UriTemplate = "configureNicTemaing")]
        [FaultContract(typeof(ServerError))]
        void ConfigureNicTeaming(NicTeamingConfiguration nicTeamingConfiguration);

        /// <summary>
        /// Removes NIC teaming
        /// </summary>
        [Description("Removes NIC teaming")]
        [WebInvoke(Method = "POST", UriTemplate = "removeNicTemaing")]
        [FaultContract(typeof(ServerError))]
        void RemoveNicTeaming();

        /// <summary>
        /// Allows or deny remote access to the host
        /// </summary>
        [Description("Allows or deny remote access to the host")]
        [WebInvoke(UriTemplate = "remoteAccess", Method = "POST")]
        [FaultContract(typeof(ServerError))]
        void SetRemoteAccessState(RemoteAccessState state);

        /// <summary>
        /// Set state of the Windows firewall
        /// </summary>
        [Description("Set state of the Windows firewall")]
        [WebInvoke(UriTemplate = "windowsFirewall", Method = "POST")]
        [FaultContract(typeof(ServerError))]
        void SetWindowsFirewallState(WindowsFirewallState state);

        /// <summary>
        /// Set up proxy server
        /// </summary>
        [Description("Set up proxy server")]
        [WebInvoke(UriTemplate = "proxyServer", Method = "POST")]
        [FaultContract(typeof(ServerError))]
        void SetProxyServer(ProxyServerSettings proxySettings);

        /// <summary>
        /// Set state of the IE enhancement settings
        /// </summary>
        [Description("Set state of the IE enhancement settings")]
        [WebInvoke(UriTemplate = "ieEnchSettings", Method = "POST")]
        [FaultContract(typeof(ServerError))]
        void SetInternetExplorerEnhancementState(InternetExplorerEnhancementState state);

        /// <summary>
        /// Enables all network adapters.
        /// </summary>
        /// <remarks>
        /// This interaction is required when after Boot from CD we are getting network settings from our NetworkAdapter
        /// and this NetworkAdapter could be DISABLED, because of which CORE can't get network settings, which are required
        /// for terminal services.
        /// </remarks>
        [Description("Enables all network adapters.")]
        [WebInvoke(UriTemplate = "enableAllNetworkAdapters", Method = "GET")]
        [FaultContract(typeof(ServerError))]
        void EnableAllNetworkAdapters();

        /// <summary>
        /// Gets physical addresses of all NICs
        /// </summary>
        [Description("Gets physical addresses of all NICs")]
        [WebInvoke(Method = "POST", UriTemplate = "getAllPhysicalAddresses")]
        [FaultContract(typeof(ServerError))]
        StringCollection GetAllPhysicalAddresses();

        /// <summary>
        /// Gets MAC addresses of all virtual NICs
        /// </summary>
        [Description("Gets MAC addresses of all virtual NICs")]
        [WebInvoke(Method = "POST", UriTemplate = "getAllVirtualAddresses")]
        [FaultContract(typeof(ServerError))]
        StringCollection GetAllVirtualAddresses();


        /// <summary>
        /// Gets windows edition type
        /// </summary>
        [Description("Gets windows edition type")]
       [WebInvoke(Method = "GET", UriTemplate = "getWindowsEditionType")]
       [FaultContract(typeof(ServerError))]
       WindowsEditionType GetWindowsEditionType();

        /// <summary>
        /// Validates ipv4 network adapter's settings
        /// </summary>
        [WebInvoke(UriTemplate = "validateIpv4NetworkAdapterSettings", Method = "POST")]
        [Description("Validates ipv4 network adapter's settings")]
        [FaultContract(typeof(ServerError))]
        void ValidateIpv4NetworkAdapterSettings(NetworkAdapterSettingsCollection adapterSettingsCollection);

        /// <summary>
        /// Validates ipv6 network adapter's settings
        /// </summary>
        [WebInvoke(UriTemplate = "validateIpv6NetworkAdapterSettings", Method = "POST")]
        [Description("Validates ipv6 network adapter's settings")]
        [FaultContract(typeof(ServerError))]
        void ValidateIpv6NetworkAdapterSettings(NetworkAdapterSettingsCollection adapterSettingsCollection);

        /// <summary>
        /// Validates host name
        /// </summary>
        [WebInvoke(UriTemplate = "validateHostName", Method = "POST")]
        [Description("Validates host name")]
        [FaultContract(typeof(ServerError))]
        void ValidateHostName(string hostName);
    }
}
