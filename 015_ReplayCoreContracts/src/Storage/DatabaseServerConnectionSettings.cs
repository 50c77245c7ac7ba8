using System;
using System.Runtime.Serialization;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.Storage
{
	/// <summary>
	/// Defines the class containing connection settings for database server.
	/// </summary>
	[Serializable]
	[DataContract(Name = "databaseServerConnectionSettings", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class DatabaseServerConnectionSettings : IEquatable<DatabaseServerConnectionSettings>
	{
		/// <summary>
		/// Defaults used by the constructor and available to callers that need the same fallback.
		/// </summary>
		public const string DefaultHostName = "localhost";
		public const int DefaultPort = 27017;

		public DatabaseServerConnectionSettings()
		{
			// The serializer skips constructors, so these defaults apply only to instances built
			// in code; elements missing from a message leave null or zero.
			MaxConnectionPoolSize = 100;
			MinConnectionPoolSize = 0;
			HostName = DefaultHostName;
			Port = DefaultPort;
		}

		/// <summary>
		/// Gets or sets the host name (address) of the database server.
		/// For example, "locahost".
		/// </summary>
		[DataMember(Name = "hostName")]
		public string HostName { get; set; }

		/// <summary>
		/// Gets or sets the port of the database server.
		/// For example, "27017".
		/// </summary>
		[DataMember(Name = "port")]
		public int Port { get; set; }

		/// <summary>
		/// Gets or sets the service name under which database server runs.
		/// For example, "MongoDBService".
		/// </summary>
		[Obsolete("Is not actual since service name is defined by whitelabeling on installation")]
		[RegistrySerializerIgnore]
		[DataMember(Name = "ServiceName")]
		public string ServiceName { get; set; }

		/// <summary>
		/// Gets or sets the name of the database.
		/// </summary>
		[DataMember(Name = "databaseName")]
		public string DatabaseName { get; set; }

		/// <summary>
		/// Gets or sets the user name to access the database server.
		/// </summary>
		[DataMember(Name = "userName")]
		public string UserName { get; set; }

		/// <summary>
		/// Gets or sets the user password to access the database server.
		/// </summary>
		[EncryptedConfigurationItem]
		[DataMember(Name = "password")]
		public string Password { get; set; }

		/// <summary>
		/// Gets or sets the name of the database server's authentication database.
		/// </summary>
		[DataMember(Name = "authenticationDatabaseName")]
		public string AuthenticationDatabaseName { get; set; }

		/// <summary>
		/// Gets or sets database server type.
		/// </summary>
		[Obsolete("Never practically used and there is no way to use it later")]
		[RegistrySerializerIgnore]
		[DataMember(Name = "databaseServerType")]
		public DatabaseServerType DatabaseServerType { get; set; }

		/// <summary>
		/// Gets or sets the maximum connection pool size.
		/// </summary>
		/// <value>
		/// The maximum connection pool size.
		/// </value>
		[DataMember(Name = "maxConnectionPoolSize")]
		public int MaxConnectionPoolSize { get; set; }

		/// <summary>
		/// Gets or sets the minimum size of the connection pool.
		/// </summary>
		/// <value>
		/// The minimum size of the connection pool.
		/// </value>
		[DataMember(Name = "minConnectionPoolSize")]
		public int MinConnectionPoolSize { get; set; }

		/// <summary>
		/// Both name and password must be non-empty; a user name alone counts as no credentials.
		/// </summary>
		public bool HasCredentials()
		{
			return !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Password);
		}

		/// <summary>
		/// Compares only host, port, database, user and password; pool sizes, authentication
		/// database and the obsolete members are ignored, and strings compare case-sensitively.
		/// </summary>
		public bool Equals(DatabaseServerConnectionSettings other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			return Equals(other.HostName, HostName) && other.Port == Port && Equals(other.DatabaseName, DatabaseName) &&
					Equals(other.UserName, UserName) && Equals(other.Password, Password);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// An exact type check keeps a subclass from comparing equal to a base instance, so
			// equality stays symmetric.
			if (obj.GetType() != typeof(DatabaseServerConnectionSettings)) return false;
			return Equals((DatabaseServerConnectionSettings)obj);
		}

		/// <summary>
		/// Uses the same fields as Equals so equal settings give equal hashes, for example as
		/// dictionary keys.
		/// </summary>
		public override int GetHashCode()
		{
			int result = HostName != null ? HostName.GetHashCode() : 0;
			result = (result * 397) ^ Port;
			result = (result * 397) ^ (DatabaseName != null ? DatabaseName.GetHashCode() : 0);

			// Credentials are hashed only when both are set; equal objects still hash alike
			// because Equals already compares both.
			if (UserName != null && Password != null)
			{
				result = (result * 397) ^ UserName.GetHashCode();
				result = (result * 397) ^ Password.GetHashCode();
			}

			return result;
		}

		/// <summary>
		/// Uses the static object.Equals, so two nulls compare equal and a single null never
		/// reaches the instance Equals.
		/// </summary>
		public static bool operator ==(DatabaseServerConnectionSettings left, DatabaseServerConnectionSettings right)
		{
			return Equals(left, right);
		}

		public static bool operator !=(DatabaseServerConnectionSettings left, DatabaseServerConnectionSettings right)
		{
			return !Equals(left, right);
		}
	}
}
