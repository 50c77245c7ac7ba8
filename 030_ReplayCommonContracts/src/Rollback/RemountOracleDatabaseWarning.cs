using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
    /// <summary>
    /// Warning raised when an Oracle database is remounted; listed as a KnownType on the base
    /// warning.
    /// </summary>
    [DataContract(Name = "remountOracleDatabaseWarning", Namespace = DataContractNamespaces.Management)]
    public sealed class RemountOracleDatabaseWarning : RemountDatabaseWarning
	{
		/// <summary>
		/// Oracle Database name
		/// </summary>
		[DataMember(Name = "oracleDatabaseName")]
		public string OracleDatabaseName { get; set; }

		/// <summary>
		/// Oracle Database instance name
		/// </summary>
		[DataMember(Name = "oracleInstanceName")]
		public string OracleInstanceName { get; set; }
	}
}
