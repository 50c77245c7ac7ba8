/*
 * Declares the client contract for operating-system administration through the service: log-off
 * and reboot, domain validation and joining, host name, network adapters and NIC teaming, remote
 * access, firewall, proxy and Internet Explorer enhancement state, adapter addresses and the
 * Windows edition. Each operation other than ResetConnection comes as a blocking call and a
 * Start-prefixed Task call. Of these operations, only IsMachineJoinedDomain and GetHostName also
 * have ETag-keyed Cached forms. The Validate methods return void, so no result value signals a
 * rejected input.
 */
namespace Replay.Core.Client
{
    using System.Threading.Tasks;

    using Replay.Common.Contracts.AD;
    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.Contracts.OperatingSystem;
    using Replay.Common.Contracts.Metadata;
    using Replay.Common.Contracts.Win32Api;

    using WCFClientBase;

    public interface IOperatingSystemManagementCoreClient
    {
        void ResetConnection();

        void LogOff();
        Task StartLogOff();

        void Reboot();
        Task StartReboot();

        /// <summary>
        /// Domain checks are split: this one takes a host name and domain name pair, while
        /// ValidateDomainCredentials takes a GetDomainInfoRequest.
        /// </summary>
        void ValidateJoinDomainParameters(
            HostNameDomainNameValidationParameters hostNameDomainNamePair);

        Task StartValidateJoinDomainParameters(
            HostNameDomainNameValidationParameters hostNameDomainNamePair);

        void ValidateDomainCredentials(
            GetDomainInfoRequest request);

        Task StartValidateDomainCredentials(
            GetDomainInfoRequest request);

        bool IsMachineJoinedDomain();
        Task<bool> StartIsMachineJoinedDomain();

        CachedResponse<bool> CachedIsMachineJoinedDomain(
            string knownETag);

        Task<CachedResponse<bool>> StartCachedIsMachineJoinedDomain(
            string knownETag);

        void SetHostName(
            string hostName);

        Task StartSetHostName(
            string hostName);

        string GetHostName();

        Task<string> StartGetHostName();

        CachedResponse<string> CachedGetHostName(
            string knownETag);

        Task<CachedResponse<string>> StartCachedGetHostName(
            string knownETag);

        /// <summary>
        /// Takes the domain name and BaseCredentials directly rather than the parameter objects
        /// that the two domain validation calls use.
        /// </summary>
        void JoinDomain(
            string domainName,
            BaseCredentials credentials);

        Task StartJoinDomain(
            string domainName,
            BaseCredentials credentials);

        /// <summary>
        /// Physical and virtual adapters are read separately but both return
        /// NetworkAdapterSettingsCollection, the type that ConfigureNetworkAdapters and both
        /// Validate...NetworkAdapterSettings methods take.
        /// </summary>
        NetworkAdapterSettingsCollection GetPhysicalNetworkAdaptersSettings();
        Task<NetworkAdapterSettingsCollection> StartGetPhysicalNetworkAdaptersSettings();

        NetworkAdapterSettingsCollection GetVirtualNetworkAdaptersSettings();
        Task<NetworkAdapterSettingsCollection> StartGetVirtualNetworkAdaptersSettings();

        void ConfigureNetworkAdapters(
            NetworkAdapterSettingsCollection adapterSettings);

        Task StartConfigureNetworkAdapters(
            NetworkAdapterSettingsCollection adapterSettings);

        void ConfigureNicTeaming(NicTeamingConfiguration nicTeamingConfiguration);
        Task StartConfigureNicTeaming(NicTeamingConfiguration nicTeamingConfiguration);
        /// <summary>
        /// Takes no argument, unlike ConfigureNicTeaming, which needs a NicTeamingConfiguration.
        /// </summary>
        void RemoveNicTeaming();
        Task StartRemoveNicTeaming();

        void SetRemoteAccessState(
            RemoteAccessState state);

        Task StartSetRemoteAccessState(
            RemoteAccessState state);

        void SetWindowsFirewallState(
            WindowsFirewallState state);

        Task StartSetWindowsFirewallState(
            WindowsFirewallState state);

        void SetProxyServer(
            ProxyServerSettings proxySettings);

        Task StartSetProxyServer(
            ProxyServerSettings proxySettings);

        void SetInternetExplorerEnhancementState(
            InternetExplorerEnhancementState state);

        Task StartSetInternetExplorerEnhancementState(
            InternetExplorerEnhancementState state);

        void EnableAllNetworkAdapters();
        Task StartEnableAllNetworkAdapters();

        /// <summary>
        /// Physical and virtual addresses are read by separate calls, each returning a
        /// StringCollection.
        /// </summary>
        StringCollection GetAllPhysicalAddresses();
        Task<StringCollection> StartGetAllPhysicalAddresses();

        StringCollection GetAllVirtualAddresses();
        Task<StringCollection> StartGetAllVirtualAddresses();

        WindowsEditionType GetWindowsEditionType();
        Task<WindowsEditionType> StartGetWindowsEditionType();

        /// <summary>
        /// IPv4 and IPv6 settings are validated by separate calls over the same collection type.
        /// </summary>
        void ValidateIpv4NetworkAdapterSettings(
            NetworkAdapterSettingsCollection adapterSettingsCollection);

        Task StartValidateIpv4NetworkAdapterSettings(
            NetworkAdapterSettingsCollection adapterSettingsCollection);

        void ValidateIpv6NetworkAdapterSettings(
            NetworkAdapterSettingsCollection adapterSettingsCollection);

        Task StartValidateIpv6NetworkAdapterSettings(
            NetworkAdapterSettingsCollection adapterSettingsCollection);

        /// <summary>
        /// Checks a name in the same string form that SetHostName takes.
        /// </summary>
        void ValidateHostName(
            string hostName);

        Task StartValidateHostName(
            string hostName);
    }
}
