/*
 * Adds the backup-mode flag and the open mode to OracleDatabaseBase. The serializer writes the
 * base members first, so Order 1 and 2 here do not clash with the base orders.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Oracle.Enums;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [DataContract(Name = "oracleDatabase", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleDatabase : OracleDatabaseBase
    {
        [DataMember(Name = "isInBackupMode", Order = 1)]
        public bool IsInBackupMode { get; set; }

        [DataMember(Name = "openMode", Order = 2)]
        public DatabaseOpenMode OpenMode { get; set; }
    }
}
