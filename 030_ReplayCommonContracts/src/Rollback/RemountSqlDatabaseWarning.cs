/*
 * Adds the SQL database and instance names to a remount warning; the base type lists it as known,
 * so collections of base warnings can carry it.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
    [DataContract(Name = "remountSqlDatabaseWarning", Namespace = DataContractNamespaces.Management)]
    public sealed class RemountSqlDatabaseWarning : RemountDatabaseWarning
	{
		/// <summary>
		/// SQL database name
		/// </summary>
		[DataMember(Name = "sqlDatabaseName")]
		public string SqlDatabaseName { get; set; }

		/// <summary>
		/// SQL instance name
		/// </summary>
		[DataMember(Name = "sqlInstanceName")]
		public string SqlInstanceName { get; set; }
	}
}
