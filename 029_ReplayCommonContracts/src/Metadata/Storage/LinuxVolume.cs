/*
 * Extends Volume with two sets of Linux file extents, serialized under their own "linuxVolume"
 * contract. The default constructor starts both sets as new empty LinuxFileExtents. The copy
 * constructor lets Volume copy its own fields first, then takes both extent properties from the
 * source.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage.Area;
using Replay.Common.Contracts.Virtualization.Linux;

namespace Replay.Common.Contracts.Metadata.Storage
{
    [DataContract(Name = "linuxVolume", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class LinuxVolume : Volume
    {
        public LinuxVolume()
        {
            VolumeMetadataFileExtents = new LinuxFileExtents();
            BlockSnapBitmapStoreFileExtents = new LinuxFileExtents();
        }

        /// <summary>
        /// Passes the source to Volume's copy constructor before the body runs. It then assigns the
        /// source's two extent properties directly, without building new LinuxFileExtents
        /// instances.
        /// </summary>
        public LinuxVolume(LinuxVolume rightHandSide) : base(rightHandSide)
        {
            VolumeMetadataFileExtents = rightHandSide.VolumeMetadataFileExtents;
            BlockSnapBitmapStoreFileExtents = rightHandSide.BlockSnapBitmapStoreFileExtents;
        }

        [DataMember(Name = "volumeMetadataFileExtents", Order = 1)]
        public LinuxFileExtents VolumeMetadataFileExtents { get; set; }

        [DataMember(Name = "blockSnapBitmapStoreFileExtents", Order = 2)]
        public LinuxFileExtents BlockSnapBitmapStoreFileExtents { get; set; }
    }
}
