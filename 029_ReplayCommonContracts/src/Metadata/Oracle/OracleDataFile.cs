/*
 * Describes one Oracle data file: numeric file id, path, block size, file size, status, the volume
 * that holds the path, and the last recorded integrity state.
 */
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata.Oracle.Enums;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [DataContract(Name = "oracleDataFile", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleDataFile
    {
        [DataMember(Name = "fileId", Order = 1)]
        public int FileId { get; set; }
        [DataMember(Name = "path", Order = 2)]
        public string Path { get; set; }
        [DataMember(Name = "blockSize", Order = 3)]
        public long BlockSize { get; set; }
        [DataMember(Name = "fileSize", Order = 4)]
        public long FileSize { get; set; }
        [DataMember(Name = "status", Order = 5)]
        public OracleDataFileStatus Status { get; set; }
        [DataMember(Name = "pathVolume", Order = 6)]
        public VolumeName PathVolume { get; set; }

        /// <summary>
        /// This member has no Order. The data contract serializer writes members without an Order
        /// before the ordered ones, so lastFileIntegrityState comes ahead of fileId on the wire.
        /// </summary>
        [DataMember(Name = "lastFileIntegrityState")]
        public FileIntegrityState LastFileIntegrityState { get; set; }
    }
}
