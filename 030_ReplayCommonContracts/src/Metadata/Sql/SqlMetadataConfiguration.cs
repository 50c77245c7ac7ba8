using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql
{
	/// <summary>
	/// Represents a configuration of the SQL metadata service
	/// </summary>
	[Serializable]
	[DataContract(Name = "sqlMetadataConfiguration", Namespace = Constants.XmlNamespace)]
	public class SqlMetadataConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SqlMetadataConfiguration"/> class.
		/// </summary>
		public SqlMetadataConfiguration()
		{
			// The connection timeout is five seconds, the execution timeout ten minutes, and the
			// service timeout five minutes.
			ConnectionTimeout = new TimeSpan(0, 0, 5);
			ExecutionTimeout = new TimeSpan(0, 10, 0);
			ServiceTimeout = new TimeSpan(0, 5, 0);
			// The lock timeout defaults to zero, written as TimeSpan(0, 0, 0). What zero means is
			// decided by the code that reads it.
			SqlDatabaseLockTimeout = new TimeSpan(0, 0, 0);
			// This is the same as the bool default, so it changes nothing.
			// UseCurrentIdentityForWindowsAuthentication and NonPooledConnection are also left
			// false. None of these defaults apply to deserialized instances, since the constructor
			// is skipped; missing members arrive as zero or false.
			UseSqlQuery = false;
		}

		/// <summary>
		/// Gets or sets the connection timeout.
		/// </summary>
		/// <value>The connection timeout.</value>
		[DataMember(Name = "connectionTimeout")]
		public TimeSpan ConnectionTimeout { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether SQL metadata retriever will use the identity of the host process.
		/// </summary>
		[DataMember(Name = "useCurrentIdentityForWindowsAuthentication")]
		public bool UseCurrentIdentityForWindowsAuthentication { get; set; }

		/// <summary>
		/// Gets or sets the execution timeout.
		/// </summary>
		/// <value>The execution timeout.</value>
		[DataMember(Name = "executionTimeout")]
		public TimeSpan ExecutionTimeout { get; set; }

		/// <summary>
		/// Gets or sets the service timeout.
		/// </summary>
		/// <value>The service timeout.</value>
		[DataMember(Name = "serviceTimeout")]
		public TimeSpan ServiceTimeout { get; set; }

		/// <summary>
		/// Gets or sets the SQL database lock timeout.
		/// </summary>
		/// <value>The SQL database lock timeout.</value>
		[DataMember(Name = "sqlDatabaseLockTimeout")]
		public TimeSpan SqlDatabaseLockTimeout { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [use SQL query].
		/// </summary>
		[DataMember(Name = "useSqlQuery")]
		public bool UseSqlQuery { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to use non-pooled connection
		/// or not
		/// </summary>
		[DataMember(Name = "nonPooledConnection")]
		public bool NonPooledConnection { get; set; }
	}
}
