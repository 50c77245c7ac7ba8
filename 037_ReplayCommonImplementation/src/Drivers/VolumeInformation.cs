/*
 * Holds a volume's state flags, epoch counters and GUID in memory and converts them to
 * VolumeMetadataLinux for writing to AAData.md.
 */
using System;
using System.Xml.Serialization;
using Replay.Common.Contracts.Utilities.Converters;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Common.Implementation.Drivers
{
    public class VolumeInformation
    {
        public VolumeInformation()
        {
            VolumeState = VolumeStateFlags.None;

            // A fresh volume starts at epoch 1 with the restored and previous epochs at 0, and an
            // empty GUID that GetVolumeInformation replaces with the partition's id.
            Epoch = 1u;
            RestoredEpoch = 0u;
            PreviousEpoch = 0u;

            Guid = Guid.Empty;
        }

        public VolumeStateFlags VolumeState { get; set; }

        public UInt32 Epoch { get; set; }

        public UInt32 RestoredEpoch { get; set; }

        public UInt32 PreviousEpoch { get; set; }

        public Guid Guid { get; set; }

        /// <summary>
        /// Copies each field across unchanged; Guid becomes Id.
        /// </summary>
        public VolumeMetadataLinux ToVolumeMetadata()
        {
            return new VolumeMetadataLinux
            {
                VolumeStateFlags = VolumeState,
                Epoch = Epoch,
                PreviousEpoch = PreviousEpoch,
                RestoredEpoch = RestoredEpoch,
                Id = Guid
            };
        }
    }
}
