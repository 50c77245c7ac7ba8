/*
 * Describes a SQL database for rollback: name, file paths, online state and whether it is a system
 * database. Files has a private setter, so callers fill the collection the constructor creates
 * rather than replacing it.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
	[DataContract(Name = "sqlDatabase", Namespace = DataContractNamespaces.Management)]
	public class SqlDatabase
	{
		public SqlDatabase()
		{
			// The data contract serializer skips this constructor, so Files is set only from the
			// payload on deserialization.
			Files = new FilePathsCollection();
		}

		[DataMember(Name = "name")]
		public string Name { get; set; }

		[DataMember(Name = "files")]
		public FilePathsCollection Files { get; private set; }

		[DataMember(Name = "isOnline")]
		public bool IsOnline { get; set; }

		/// <summary>
		/// Indicates if database is system which will be part of image in any case
		/// </summary>
		[DataMember(Name = "isSystemDatabase")]
		public bool IsSystemDatabase { get; set; }
	}

	[CollectionDataContract(Name = "sqlDatabasesCollection", ItemName = "sqlDatabase", Namespace = DataContractNamespaces.Management)]
	public class SqlDatabasesCollection : Collection<SqlDatabase>
	{
	}
}
