/*
 * Gathers the settings for a first-time appliance setup run as a background job: host and domain
 * identity, SNMP, SMTP and alert email, Windows feature states, proxy, repository and provisioning
 * options. It derives from BackgroundJobRequest, and a whole instance is also kept inside
 * FtbuConfiguration.BasicFtbuSetupRequest. No constructor sets defaults. Every reference and
 * nullable member stays null, and every flag or size stays false or zero, unless the caller fills
 * it.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.OperatingSystem;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Emails;
using Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Email;
using Replay.Core.Contracts.Snmp;

namespace Replay.Core.Contracts.Appliance.Ftbu
{
    /// <summary>
    /// Represents basic ftbu setup request 
    /// </summary>
    [Serializable]
    [DataContract(Name = "basicFtbuSetupRequest", Namespace = "http://ralridor.com/management/api/2010/05")]   
    public class BasicFtbuSetupRequest : BackgroundJobRequest
    {
        /// <summary>
        /// Plain string with no validation here, so null or empty values pass straight through to
        /// the code that reads the request.
        /// </summary>
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }
        
        /// <summary>
        /// Paired by name with DomainAdminCredentials below, but nothing in this contract requires
        /// the two to be set together.
        /// </summary>
        [DataMember(Name = "domainName")]
        public string DomainName { get; set; }

        /// <summary>
        /// EmitDefaultValue is left at its default, so a null value is still written out as an
        /// explicit nil element.
        /// </summary>
        [DataMember(Name = "domainAdminCredentials")]
        public BaseCredentials DomainAdminCredentials { get; set; }

        /// <summary>
        /// Two separate SNMP settings live here, SnmpServiceConfiguration and
        /// SystemSnmpConfiguration below, and each may be null on its own.
        /// </summary>
        [DataMember(Name="softwareSnmpAgentConfiguration")]
        public SnmpServiceConfiguration SoftwareSnmpAgentConfiguration { get; set; }

        [DataMember(Name = "systemSnmpAgentConfiguration")]
        public SystemSnmpConfiguration SystemSnmpAgentConfiguration { get; set; }
        
        /// <summary>
        /// These SMTP settings and the EmailAddress below are independent members, so either may be
        /// supplied without the other.
        /// </summary>
        [DataMember(Name = "smtpSettings")]
        public SmtpServerSettings SmtpSettings { get; set; }
        
        [DataMember(Name = "emailAddress")]
        public EmailAddress EmailAddress { get; set; }
        
        /// <summary>
        /// State of remote access
        /// </summary>        
        [DataMember(Name = "remoteAccessState")]
        public RemoteAccessState? RemoteAccessState { get; set; }

        /// <summary>
        /// State of firewall
        /// </summary>        
        [DataMember(Name = "windowsFirewallState")]
        public WindowsFirewallState? WindowsFirewallState { get; set; }

        /// <summary>
        /// State of internet explorer enhancement
        /// </summary>        
        [DataMember(Name = "internetExplorerEnhancementState")]
        public InternetExplorerEnhancementState? InternetExplorerEnhancementState { get; set; }

        /// <summary>
        /// Windows update policy
        /// </summary>                  
        [Obsolete("Windows Update Policy settings are no longer applied")]
        [DataMember(Name = "windowsUpdatesPolicy")]
        public WindowsUpdatePolicy? WindowsUpdatesPolicy { get; set; }

        /// <summary>
        /// Represents proxy server settings
        /// </summary>
        [DataMember(Name = "proxyServerSettings")]
        public ProxyServerSettings ProxyServerSettings { get; set; }

        /// <summary>
        /// Represents repository configuration
        /// </summary>
        [DataMember(Name = "repositoryRequest")]
        public RepositoryCreationOrExtendRequest RepositoryRequest { get; set; }

        /// <summary>
        /// Virtual standby volume size        
        /// </summary>
        [DataMember(Name = "virtualStandbyDiskSize")]
        public ulong VirtualStandbyDiskSize { get; set; }

        /// <summary>
        /// Represents skip provisioning flag
        /// </summary>
        [DataMember(Name = "skipProvisioning")]
        public bool SkipProvisioning { get; set; }

        /// <summary>
        /// Whether to preallocate virtual disks during provisioning
        /// </summary>
        [DataMember(Name = "preallocateDisks")]
        public bool PreallocateDisks { get; set; }

        /// <summary>
        /// Held as a raw string; no URL format check happens in this contract.
        /// </summary>
        [DataMember(Name = "afterRebootOpenUrl")]
        public string AfterRebootOpenUrl { get; set; }        
    }
}
