/*
 * Describes one Oracle archive log file: its path, sequence number, block count and block size,
 * file size, and the volume that holds the path. The Order values fix the element order on the
 * wire.
 */
using Replay.Common.Contracts.Metadata.Storage;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [DataContract(Name = "oracleArchiveLogFile", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleArchiveLogFile
    {
        [DataMember(Name = "path", Order = 1)]
        public string Path { get; set; }
        [DataMember(Name = "sequenceNumber", Order = 2)]
        public long SequenceNumber { get; set; }
        [DataMember(Name = "blocks", Order = 3)]
        public long Blocks { get; set; }
        [DataMember(Name = "blockSize", Order = 4)]
        public long BlockSize { get; set; }
        /// <summary>
        /// FileSize is carried as its own value; nothing here derives it from Blocks times
        /// BlockSize.
        /// </summary>
        [DataMember(Name = "fileSize", Order = 5)]
        public long FileSize { get; set; }
        [DataMember(Name = "pathVolume", Order = 6)]
        public VolumeName PathVolume { get; set; }
    }
}
