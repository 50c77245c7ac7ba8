namespace Replay.Common.Contracts.NetVaultClient
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Contains the settings for a NetVault Virtual device.
    /// </summary>
    [DataContract(Name = "addVirtualDevice", Namespace = ContractNamespace.V_2010_05)]
    public class CreateVirtualDevice : AddTapeDevice
    {
        /// <summary>
        /// Gets or sets the display name for the virtual tape device.
        /// </summary>
        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the path to directory that would be the location of the virtual tape device.
        /// </summary>
        [DataMember(Name = "location")]
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets the bar code prefix for this virtual tape device. This could be an empty string.
        /// </summary>
        [DataMember(Name = "barcodePrefix")]
        public string BarcodePrefix { get; set; }

        /// <summary>
        /// Gets or sets the storage capacity that the virtual tape device should have.
        /// </summary>
        [DataMember(Name = "capacity")]
        public int CapacityInGB { get; set; }
    }
}
