using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.NetVaultClient
{
    /// <summary>
    /// Description of one backup stored on tape, as exchanged with the tape service.
    /// </summary>
    [DataContract(
        Name = "tapeBackup",
        Namespace = "http://ralridor.com/management/api/2010/05"
        )]
    public class TapeBackup
    {
        /// <summary>
        ///     Identifier of a backup.
        /// </summary>
        [DataMember(Name = "backupId")]
        public String BackupId { get; set; }

        /// <summary>
        ///     Name of a backup.
        /// </summary>
        [DataMember(Name = "backupName")]
        public String Name { get; set; }

        /// <summary>
        ///     Date and time of a backup.
        /// </summary>
        [DataMember(Name = "creationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>
        ///     Data size of a backup.
        /// </summary>
        [DataMember(Name = "dataSize")]
        public UInt64 DataSize { get; set; }
    }
}
