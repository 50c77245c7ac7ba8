namespace Replay.Common.Contracts.NetworkScanner
{
    using System;
    using System.Net;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Virtualization;

    /// <summary>
    /// Network computer information, containing its IP address and hostname.
    /// </summary>
    [Serializable]
    [DataContract(Name = "computerInfo", Namespace = ContractNamespace.V_2010_05)]
    public class ComputerInfo
    {
        /// <summary>
        /// Gets or sets the computer IP address.
        /// </summary>
        [DataMember(Name = "ipAddress")]
        public IPAddress IpAddress { get; set; }

        /// <summary>
        /// Gets or sets the computer hostname.
        /// </summary>
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        /// <summary>
        /// Gets or sets the operating system type.
        /// </summary>
        [DataMember(Name = "osType")]
        public OsType OsType { get; set; }

        /// <summary>
        /// Gets or sets the server OS options.
        /// </summary>
        [DataMember(Name = "serverOptions")]
        public ServerOptions ServerOptions { get; set; }

        /// <summary>
        /// Gets or sets the hypervisor type.
        /// </summary>
        [DataMember(Name = "hypervisorType")]
        public HypervisorType HypervisorType { get; set; }
    }
}
