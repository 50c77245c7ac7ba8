namespace Replay.Core.Contracts.VSphere.DiskVolumes
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Representation of volume extent, smallest unit on disk to support volume.
    /// </summary>
    [DataContract(Name = "esxVolumeExtent", Namespace = ManagementServiceSettings.ManagementServices)]
    public class EsxVolumeExtent
    {
        /// <summary>
        /// Gets or sets the start sector offset of volume extent.
        /// </summary>
        [DataMember(Name = "startSectorOffset", Order = 1)]
        public ulong StartSectorOffset { get; set; }

        /// <summary>
        /// Gets or sets the end sector offset of volume extent.
        /// </summary>
        [DataMember(Name = "endSectorOffset", Order = 2)]
        public ulong EndSectorOffset { get; set; }
    }
}
