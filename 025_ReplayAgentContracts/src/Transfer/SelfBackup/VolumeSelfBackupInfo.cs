/*
 * Per-volume record for a self backup: identifiers, names, mount points, current and previous
 * epoch, a timestamp and the partition layout. Since no names are given, it serializes under the
 * class and property names. ToString renders every field as a labelled line and nests the
 * partition text.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
    /// <summary>
    /// Manifest for specific self-backup
    /// Contains info that agent should provide to client so that client creates its local representation of the volume
    /// </summary>
    [DataContract]
    public class VolumeSelfBackupInfo
    {
        [DataMember]
        public int UniqueId { get; set; }

        [DataMember]
        public Guid DriverVolumeId { get; set; }

        [DataMember]
        public string SystemVolumeName { get; set; }

        [DataMember]
        public string LinuxDeviceNameOrWindowsLabel { get; set; }

        [DataMember]
        public MountPointsCollection MountPoints { get; set; }

        [DataMember]
        public ulong Epoch { get; set; }

        [DataMember]
        public ulong PreviousEpoch { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        public PartitionInfo PartitionInfo { get; set; }

        public override string ToString()
        {
            var result = new System.Text.StringBuilder();
            result.AppendFormat(CultureInfo.InvariantCulture, "Device: {0}\n", LinuxDeviceNameOrWindowsLabel);
            result.AppendFormat(CultureInfo.InvariantCulture, "Unique ID: {0}\n", UniqueId);
            result.AppendFormat(CultureInfo.InvariantCulture, "Driver volume ID: {0}\n", DriverVolumeId);
            result.AppendFormat(CultureInfo.InvariantCulture, "System volume name: {0}\n", SystemVolumeName);
            // string.Join calls ToString on each mount point and separates them with commas, so
            // two entries produce a single line such as Mount points: C:\,D:\.
            result.AppendFormat(CultureInfo.InvariantCulture, "Mount points: {0}\n", string.Join(",", MountPoints));
            result.AppendFormat(CultureInfo.InvariantCulture, "Epoch: {0}\n", Epoch);
            result.AppendFormat(CultureInfo.InvariantCulture, "Previous epoch: {0}\n", PreviousEpoch);
            result.AppendFormat(CultureInfo.InvariantCulture, "Timestamp: {0}\n", Timestamp);
            // The nested PartitionInfo text already ends each line with LF, so this line leaves a
            // blank line after it. A null PartitionInfo formats as empty text.
            result.AppendFormat(CultureInfo.InvariantCulture, "PartitionInfo: \n{0}\n", this.PartitionInfo);
            return result.ToString();
        }

    }
}
