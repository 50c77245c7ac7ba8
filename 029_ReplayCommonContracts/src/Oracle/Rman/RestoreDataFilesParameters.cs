/*
 * RMAN arguments for restoring data files; the only member added is the tag of the backup to
 * restore from.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.Rman
{
    [DataContract(Name = "restoreDataFilesParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RestoreDataFilesParameters : RmanArguments
    {
        [DataMember(Name = "backupTag")]
        public string BackupTag { get; set; }
    }
}
