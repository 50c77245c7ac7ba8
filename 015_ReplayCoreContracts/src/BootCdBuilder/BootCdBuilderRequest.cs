using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Runtime.Serialization;
using Replay.Common.Contracts.BootCdBuilder;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.BootCdBuilder
{
    /// <summary>
    /// Represents a request to build BootCD.
    /// </summary>
    [DataContract(
        Name = "bootCdBuilderRequest",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class BootCdBuilderRequest : BackgroundJobRequest
    {
        /// <summary>
        /// The parameterless constructor is the one callers use to get a request ready to fill in.
        /// DataContractSerializer does not run constructors, so a deserialized request keeps only
        /// the values that were sent.
        /// </summary>
        public BootCdBuilderRequest()
        {
            // The driver list and the general parameters start out empty instead of null, so
            // callers can add to them without checking first.
            DriverDescriptions = new DriverDescriptionCollection();
            BuilderParams = new BootCdBuilderParams();
            IpAddress = IPAddress.Any.ToString();
            SubnetMask = IPAddress.Any.ToString();
            DnsServer = IPAddress.Any.ToString();
            DefaultGateway = IPAddress.Any.ToString();
        }

        /// <summary>
        /// Gets or sets general parameters.
        /// </summary>
        [Required]
        [Display(Name = "BootCdBuilderParams", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "builderParams")]
        public BootCdBuilderParams BuilderParams { get; set; }

        /// <summary>
        /// Gets or sets the value specifying whether UltraVNC must be added to the ISO.
        /// </summary>
        [Display(Name = "NeedAddUltraVnc", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "needAddUltraVnc")]
        public bool NeedAddUltraVnc { get; set; }

        /// <summary>
        /// Gets or sets the value specifying whether external tools must be added to the ISO.
        /// </summary>
        [Display(Name = "NeedAddExternalTools", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "needAddExternalTools")]
        public bool NeedAddExternalTools { get; set; }

        /// <summary>
        /// Gets or sets the value specifying whether random available port must be used by VNC server.
        /// </summary>
        [Display(Name = "UltraVncAutoSelectPort", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "ultraVncAutoSelectPort")]
        public bool UltraVncAutoSelectPort { get; set; }

        /// <summary>
        /// Gets or sets the password for VNC connection.
        /// </summary>
        [Display(Name = "UltraVncPassword2", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "ultraVncPassword")]
        public string UltraVncPassword { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        [Display(Name = "UltraVncPort", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "ultraVncPort")]
        public int UltraVncPort { get; set; }

        /// <summary>
        /// Gets or sets driver descriptions.
        /// </summary>
        [Display(Name = "DriverDescriptions", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "driverDescriptions")]
        public DriverDescriptionCollection DriverDescriptions { get; set; }
		
		/// <summary>
        /// Gets or sets the IP Address.
        /// </summary>
        [Display(Name = "IPAddress", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

		/// <summary>
        /// Gets or sets the Subnet Mask.
        /// </summary>
        [Display(Name = "SubnetMask", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "subnetMask")]
        public string SubnetMask { get; set; }

		/// <summary>
        /// Gets or sets the Default Gateway.
        /// </summary>
        [Display(Name = "DefaultGateway", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "defaultGateway")]
        public string DefaultGateway { get; set; }
		
		/// <summary>
        /// Gets or sets the DNS Server.
        /// </summary>
        [Display(Name = "DNSServer", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "dnsServer")]
        public string DnsServer { get; set; }
    }
}
