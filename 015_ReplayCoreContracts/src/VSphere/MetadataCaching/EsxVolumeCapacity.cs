namespace Replay.Core.Contracts.VSphere.MetadataCaching
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Representation of volume capacity.
    /// </summary>
    [DataContract(Name = "esxVolumeCapacity", Namespace = ManagementServiceSettings.ManagementServices)]
    public class EsxVolumeCapacity
    {
        /// <summary>
        /// Gets or sets the volume used capacity in bytes.
        /// </summary>
        [DataMember(Name = "usedCapacityInBytes", Order = 1)]
        public ulong UsedCapacityInBytes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether used capacity is valid.
        /// </summary>
        [DataMember(Name = "isUsedCapacityValid", Order = 2)]
        public bool IsUsedCapacityValid { get; set; }
    }
}
