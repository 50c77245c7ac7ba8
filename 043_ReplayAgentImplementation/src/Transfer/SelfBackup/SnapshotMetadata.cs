/*
 * Holds the description of one stored snapshot and saves or loads it as JSON through
 * DataContractJsonSerializer, using the member names given in the DataMember attributes. The
 * writer fills and saves it after the data and bitmap are on disk; the readers and the reader
 * factory load it to find the snapshot's id and the epoch it depends on.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Replay.Agent.Contracts.Transfer.SelfBackup;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Implementation.Transfer.SelfBackup
{
    [DataContract(Name = "snapshotMetadataSelfBackup", Namespace = "http://backupvendor.example/management/api/2010/05")]
    [Serializable]
    public class SnapshotMetadata
    {
        /// <summary>
        /// The key the incremental reader stores in its block index and uses to look up each
        /// snapshot's data stream.
        /// </summary>
        [DataMember(Name = "uniqueId")]
        public int UniqueId { get; set; }

        [DataMember(Name = "driverVolumeId")]
        public Guid DriverVolumeId { get; set; }

        [DataMember(Name = "systemVolumeName")]
        public string SystemVolumeName { get; set; }

        [DataMember(Name = "linuxDeviceNameOrWindowsLabel")]
        public string LinuxDeviceNameOrWindowsLabel { get; set; }

        [DataMember(Name = "mountPoints")]
        public MountPointsCollection MountPoints { get; set; }

        [DataMember(Name = "epoch")]
        public ulong Epoch { get; set; }

        /// <summary>
        /// 0 marks a base snapshot; any other value is the epoch this snapshot's chain continues
        /// from.
        /// </summary>
        [DataMember(Name = "previousEpoch")]
        public ulong PreviousEpoch { get; set; }

        [DataMember(Name = "timestamp")]
        public DateTime Timestamp { get; set; }

        [DataMember(Name = "partitionInfo")]
        public PartitionInfo PartitionInfo { get; set; }

        public void Save(Stream stream)
        {
            // GetType() makes a derived type serialize with its own contract, while Load always
            // reads a plain SnapshotMetadata.
            var serializer = new DataContractJsonSerializer(GetType());
            serializer.WriteObject(stream, this);
        }

        public static SnapshotMetadata Load(Stream stream)
        {
            var serializer = new DataContractJsonSerializer(typeof(SnapshotMetadata));
            return (SnapshotMetadata)serializer.ReadObject(stream);
        }
    }
}
