using System;

namespace Replay.Common.Implementation.Drivers
{
    /// <summary>
    /// The driver state of a volume as the metadata file on the volume holds it. Dummy stands for
    /// "no record".
    /// </summary>
    public class VolumeMetadataLinux
    {
        public static readonly VolumeMetadataLinux Dummy = new VolumeMetadataLinux();

        public uint Checksum { get; set; }

        public Guid Id { get; set; }

        public VolumeStateFlags VolumeStateFlags { get; set; }

        public uint Epoch { get; set; }

        public uint PreviousEpoch { get; set; }

        public uint RestoredEpoch { get; set; }

        /// <summary>
        /// Set on the volumes of an exported machine until its first boot has run.
        /// </summary>
        public bool WasExported { get; set; }

        public VolumeInformation ToVolumeInformation()
        {
            return new VolumeInformation
            {
                VolumeState = VolumeStateFlags,
                Epoch = Epoch,
                PreviousEpoch = PreviousEpoch,
                RestoredEpoch = RestoredEpoch,
                Guid = Id
            };
        }
    }
}
