using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.BootCdBuilder.Jobs
{
    /// <summary>
    /// Represents a request to create file containing network settings to load into registry for Windows PE.
    /// </summary>
    [DataContract(Name = "createNetworkSettingsRegistryFileJobRequest")]
    public class CreateNetworkSettingsRegistryFileJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets the IP address for the Windows PE image.
        /// </summary>
        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        /// <summary>
        /// Gets or sets the subnet mask for the Windows PE image.
        /// </summary>
        [DataMember(Name = "subnetMask")]
        public string SubnetMask { get; set; }

        /// <summary>
        /// Gets or sets the default gateway for the Windows PE image.
        /// </summary>
        [DataMember(Name = "defaultGateway")]
        public string DefaultGateway { get; set; }

        /// <summary>
        /// Gets or sets the DNS server for the Windows PE image.
        /// </summary>
        [DataMember(Name = "dnsServer")]
        public string DnsServer { get; set; }

        /// <summary>
        /// Gets or sets the destination path where to save resulting .reg file.
        /// </summary>
        [DataMember(Name = "regFilePath")]
        public string RegFilePath { get; set; }

        /// <summary>
        /// Gets or sets summary.
        /// </summary>
        [DataMember(Name = "summary")]
        public string Summary { get; set; }
    }
}
