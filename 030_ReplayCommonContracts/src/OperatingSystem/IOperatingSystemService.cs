/*
 * Declares the options for NIC teaming, load balancing, Windows Firewall, remote access, Internet
 * Explorer enhanced security and proxy state, and the contract of a service that configures the
 * host operating system. The service covers host naming and domain joining, physical and virtual
 * adapter settings and addresses, NIC teaming, firewall, remote access and proxy switches, edition
 * lookup, logoff and reboot. The validation methods for host name, domain join and IPv4/IPv6
 * adapter settings are separate from the methods that apply those settings, so input can be
 * checked before the machine is changed. LockForChangingFirewallSettings returns an IDisposable,
 * so a caller can scope the lock with using.
 */
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Win32Api;

namespace Replay.Common.Contracts.OperatingSystem
{
    /// <summary>
    /// Every member here has an explicit value, so the number stored or sent for each member stays
    /// the same if members are reordered; the other enums in this file do the same.
    /// </summary>
    public enum TeamingMode
    {
        LACP = 0,
        Static = 1,
        SwitchIndependent = 2
    }

    public enum LoadBalancingAlgorithm
    {
        TransportPorts = 0,
        IPAddresses = 1,
        MacAddresses = 2,
        HyperVPort = 3,
    }

    public enum WindowsFirewallState
    {
        Disabled = 0,
        Enabled = 1
    }

    public enum RemoteAccessState
    {
        Deny = 0,
        Allow = 1,
    }

    public enum InternetExplorerEnhancementState
    {
        Disabled = 0,
        Enabled = 1,
    }

    public enum ProxyServerState
    {
        Disabled = 0,
        Enabled = 1
    }

    [System.Obsolete("No longer used. Kept for backward compatibility")]
    public enum WindowsUpdatePolicy
    {
        Disabled = 0,
        NotConfigured = 1,
        NotifyBeforeDownload = 2,
        NotifyBeforeInstallation = 3,
        ScheduledInstallation = 4
    }

    public interface IOperatingSystemService
    {
        /// <summary>
        /// Nullable, so null means no final firewall state has been set, which is different from
        /// Disabled (0).
        /// </summary>
        WindowsFirewallState? FinalWindowsFirewallState { get; set; }

        System.IDisposable LockForChangingFirewallSettings();

        void LogOff();

        void Reboot();

        void SetHostName(string hostName, bool truncateToMakeSameAsNetBios = false);

        string GetHostName();

        string GetHostNameWithDomain();

        void ValidateHostName(string hostName);

        void ValidateJoinDomainParameters(string newHostName, string domainName, string userName, string password);

        bool IsMachineJoinedDomain();

        void JoinDomain(string domainName, string userName, string password);

        NetworkAdapterSettingsCollection GetPhysicalNetworkAdaptersSettings();

        NetworkAdapterSettingsCollection GetVirtualNetworkAdaptersSettings();

        void ConfigureNetworkAdapters(NetworkAdapterSettingsCollection adapterSettings);

        void ConfigureNicTeaming(NicTeamingConfiguration nicTeamingConfiguration);

        void RemoveNicTeaming();

        void EnableAllNetworkAdapters();

        Replay.Common.Contracts.CollectionDataContracts.StringCollection GetAllPhysicalAddresses();

        Replay.Common.Contracts.CollectionDataContracts.StringCollection GetAllVirtualAddresses();

        void ValidateIpv4NetworkAdapterSettings(NetworkAdapterSettingsCollection adapterSettingsCollection);

        void ValidateIpv6NetworkAdapterSettings(NetworkAdapterSettingsCollection adapterSettingsCollection);

        void SetRemoteAccessState(RemoteAccessState state);

        void SetWindowsFirewallState(WindowsFirewallState state);

        void SetProxyServer(ProxyServerSettings proxySettings);

        void SetInternetExplorerEnhancementState(InternetExplorerEnhancementState state);

        WindowsFirewallState GetWindowsFirewallState();

        Replay.Common.Contracts.Win32Api.WindowsEditionType GetWindowsEditionType();
    }
}
