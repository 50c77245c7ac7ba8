/*
 * Base warning about remounting a database, holding only a user-facing message. The known-type
 * list lets the Exchange, SQL and Oracle subclasses serialize where this base is declared, so the
 * collection can hold mixed warnings, each tagged remountWarning.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
	[Serializable]
	[DataContract(Name = "remountDatabaseWarning", Namespace = DataContractNamespaces.Management)]
	[KnownType(typeof(RemountExchangeDatabaseWarning))]
	[KnownType(typeof(RemountSqlDatabaseWarning))]
	[KnownType(typeof(RemountOracleDatabaseWarning))]
	public class RemountDatabaseWarning
	{
		/// <summary>
		/// Message to display to user
		/// </summary>
		[DataMember(Name = "message")]
		public string Message { get; set; }
	}

	[CollectionDataContract(Name = "remountDatabaseWarningsCollection", ItemName = "remountWarning", Namespace = DataContractNamespaces.Management)]
	public class RemountDatabaseWarningsCollection : Collection<RemountDatabaseWarning>
	{
	}
}
