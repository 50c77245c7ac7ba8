namespace Replay.Common.Contracts.Virtualization.HyperV
{
    using System.Runtime.Serialization;

    /// <summary>
    /// This class summarize all capabilities of the HyperV host.
    /// </summary>
    [DataContract(Name = "hyperVCapabilities", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class HyperVCapabilities : TargetCapabilities
    {
        /// <summary>
        /// Gets or sets the value indicating whether VHDX is supported.
        /// </summary>
        [DataMember(Name = "isVhdxSupported")]
        public bool IsVhdxSupported { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether Generation 2 is supported.
        /// </summary>
        [DataMember(Name = "isGen2Supported")]
        public bool IsGeneration2Supported { get; set; }

        /// <summary>
        /// Gets or sets the virtual networks of the HyperV host.
        /// </summary>
        [DataMember(Name = "virtualNetworks")]
        public VirtualNetworksCollection VirtualNetworks { get; set; }
    }
}
