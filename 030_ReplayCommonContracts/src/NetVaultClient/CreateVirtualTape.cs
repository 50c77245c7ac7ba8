namespace Replay.Common.Contracts.NetVaultClient
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Contains the settings for a NetVault virtual tape.
    /// </summary>
    [DataContract(Name = "addVirtualTape", Namespace = ContractNamespace.V_2010_05)]
    public class CreateVirtualTape : AddTapeDevice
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
        /// Gets or sets the number of virtual drives the virtual tape must have.
        /// </summary>
        [DataMember(Name = "driveCount")]
        public int DriveCount { get; set; }

        /// <summary>
        /// Gets or sets the storage capacity the virtual tape must have.
        /// </summary>
        [DataMember(Name = "mediaCapacity")]
        public int MediaCapacity { get; set; }

        /// <summary>
        /// Gets or sets the number of slots the virtual tape must have.
        /// </summary>
        [DataMember(Name = "slotCount")]
        public int SlotCount { get; set; }
    }
}
