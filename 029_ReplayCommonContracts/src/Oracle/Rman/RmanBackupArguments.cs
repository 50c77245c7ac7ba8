/*
 * RMAN arguments for taking a backup: the core's IP address and port, a tag, the backup type and
 * the backups path.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Oracle;

namespace Replay.Common.Contracts.Oracle.Rman
{
    [DataContract(Name = "rmanBackupArguments", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RmanBackupArguments : RmanArguments
    {
        /// <summary>
        /// Kept as a plain string; nothing here parses or checks the address or the port.
        /// </summary>
        [DataMember(Name = "coreIpAddress")]
        public string CoreIpAddress { get; set; }

        [DataMember(Name = "port")]
        public int Port { get; set; }

        [DataMember(Name = "tag")]
        public string Tag { get; set; }

        [DataMember(Name = "backupType")]
        public OracleRmanBackupType BackupType { get; set; }

        [DataMember(Name = "backupsPath")]
        public string BackupsPath { get; set; }
    }
}
