/*
 * RMAN arguments for cataloging backups: a backups path plus backup names, added to the inherited
 * instance credentials and SBT library path.
 */
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Common.Contracts.Oracle.Rman
{
    [DataContract(Name = "catalogRmanBackupsParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class CatalogRmanBackupsParameters : RmanArguments
    {
        /// <summary>
        /// BackupsPath travels under the element name "backupsParameters".
        /// </summary>
        [DataMember(Name = "backupsParameters")]
        public string BackupsPath { get; set; }

        [DataMember(Name = "backupNames")]
        public StringCollection BackupNames { get; set; }
    }
}
