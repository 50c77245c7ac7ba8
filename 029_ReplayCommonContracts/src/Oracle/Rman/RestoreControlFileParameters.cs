/*
 * RMAN arguments for restoring a control file from a backups path, with the backup chosen by its
 * tag.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.Rman
{
    [DataContract(Name = "restoreControlFileParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RestoreControlFileParameters : RmanArguments
    {
        /// <summary>
        /// As in CatalogRmanBackupsParameters, the path travels as "backupsParameters".
        /// </summary>
        [DataMember(Name = "backupsParameters")]
        public string BackupsPath { get; set; }

        [DataMember(Name = "backupTag")]
        public string BackupTag { get; set; }
    }
}
