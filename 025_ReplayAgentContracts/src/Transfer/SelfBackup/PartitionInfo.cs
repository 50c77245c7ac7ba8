/*
 * Serializable description of one partition, giving its index, byte offset, byte length and disk
 * number, along with a readable text form.
 */
using System.Globalization;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
    [DataContract(Name = "partitionInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    [System.Serializable]
    public class PartitionInfo
    {
        [DataMember(Name = "partitionIndex")]
        public uint PartitionIndex { get; set; }

        [DataMember(Name = "partitionOffset")]
        public ulong PartitionOffset { get; set; }

        [DataMember(Name = "partitionLength")]
        public ulong PartitionLength { get; set; }

        [DataMember(Name = "diskNumber")]
        public uint DiskNumber { get; set; }

        /// <summary>
        /// Writes one line per field using invariant culture, with a bare LF after each. For
        /// example, index 2 at offset 1048576 gives lines beginning Partition number: 2 and
        /// Partition offset (bytes): 1048576.
        /// </summary>
        public override string ToString()
        {
            var result = new System.Text.StringBuilder();
            result.AppendFormat(CultureInfo.InvariantCulture, "Partition number: {0}\n", PartitionIndex);
            result.AppendFormat(CultureInfo.InvariantCulture, "Partition offset (bytes): {0}\n", PartitionOffset);
            result.AppendFormat(CultureInfo.InvariantCulture, "Partition length (bytes): {0}\n", PartitionLength);
            result.AppendFormat(CultureInfo.InvariantCulture, "Disk number: {0}\n", DiskNumber);
            return result.ToString();
        }
    }
}
