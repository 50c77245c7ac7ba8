namespace Replay.Common.Contracts.NetVaultClient
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Contains the settings for a NetVault Physical Tape.
    /// </summary>
    [DataContract(Name = "addPhysicalTape", Namespace = ContractNamespace.V_2010_05)]
    public class AddPhysicalTape : AddTapeDevice
    {
        /// <summary>
        /// Gets or sets the tape drive name.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the serial number of the drive.
        /// </summary>
        [DataMember(Name = "serial")]
        public string SerialNumber { get; set; }
    }
}
