/*
 * Describes one Oracle control file: its path, recovery flag, block size, status, the volume that
 * holds the path, and its size. Order fixes where each element appears when serialized.
 */
using Replay.Common.Contracts.Metadata.Oracle.Enums;
using Replay.Common.Contracts.Metadata.Storage;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [DataContract(Name = "oracleControlFile", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleControlFile
    {
        [DataMember(Name = "path", Order = 1)]
        public string Path { get; set; }
        [DataMember(Name = "isRecovery", Order = 2)]
        public bool IsRecovery { get; set; }
        [DataMember(Name = "blockSize", Order = 3)]
        public long BlockSize { get; set; }
        [DataMember(Name = "status", Order = 4)]
        public OracleControlFileStatus Status { get; set; }
        [DataMember(Name = "pathVolume", Order = 5)]
        public VolumeName PathVolume { get; set; }
        /// <summary>
        /// FileSize has Order 6, so it is written after pathVolume even though the two sizes sit
        /// apart in the class.
        /// </summary>
        [DataMember(Name = "fileSize", Order = 6)]
        public long FileSize { get; set; }
    }
}
