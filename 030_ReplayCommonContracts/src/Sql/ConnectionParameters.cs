/*
 * Carries SQL connection tuning as a serializable contract: connection, execution and database
 * lock timeouts, pooling and identity choices, and metadata credentials. Timeouts missing from the
 * payload deserialize as TimeSpan.Zero, and missing flags as false.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Sql;

namespace Replay.Common.Contracts.Sql
{
	/// <summary>
	/// Both attributes are present, so the type works with the binary runtime serializer as well as
	/// the data contract serializer.
	/// </summary>
	[Serializable]
	[DataContract(Name = "connectionParameters", Namespace = DataContractNamespaces.Management)]
	public class ConnectionParameters
	{
		[DataMember(Name = "connectionTimeout")]
		public TimeSpan ConnectionTimeout { get; set; }

		[DataMember(Name = "useCurrentIdentityForWindowsAuthentication")]
		public bool UseCurrentIdentityForWindowsAuthentication { get; set; }

		[DataMember(Name = "executionTimeout")]
		public TimeSpan ExecutionTimeout { get; set; }

		[DataMember(Name = "sqlDatabaseLockTimeout")]
		public TimeSpan SqlDatabaseLockTimeout { get; set; }

		[DataMember(Name = "nonPooledConnection")]
		public bool NonPooledConnection { get; set; }

		[DataMember(Name = "metadataCredentials")]
		public Metadata.MetadataCredentials MetadataCredentials { get; set; }
	}
}
