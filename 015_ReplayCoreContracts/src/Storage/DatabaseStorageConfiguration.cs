using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.NightlyJobs;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.Storage
{
	/// <summary>
	/// Defines the class containing configuration for database storage with settings for connection and retention period.
	/// </summary>
	[Serializable]
	[DataContract(Name = "databaseStorageConfiguration", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class DatabaseStorageConfiguration : NightlySettings
	{
		/// <summary>
		/// Defaults in plain units, turned into TimeSpan values through the static properties
		/// below.
		/// </summary>
		private const int ConnectionTimeoutSeconds = 30;
		private const int RetentionPeriodInDays = 30;
		private const int RetrySetupConnectionPeriodSeconds = 60;
		private const int DefaultMaxRetryNumber = 3;

		public DatabaseStorageConfiguration()
		{
			// The nightly job is enabled by default for configurations built in code.
			this.IsNightlyJobEnabled = true;

			this.RetentionPeriod = DefaultRetentionPeriod;
			this.ConnectionTimeout = DefaultConnectionTimeout;
			this.RetrySetupConnectionPeriod = DefaultRetrySetupConnectionPeriod;
			// Three retries at the 60-second retry period give about three minutes of reconnect
			// attempts, if the period is the gap between tries.
			MaxRetryNumber = DefaultMaxRetryNumber;
		}
		/// <summary>
		/// Gets or sets the settings of database server connection.
		/// </summary>
		[DataMember(Name = "connectionSettings")]
		public DatabaseServerConnectionSettings ConnectionSettings { get; set; }

		/// <summary>
		/// Gets or sets the retention period.
		/// </summary>
		[DataMember(Name = "retentionPeriod")]
		public TimeSpan RetentionPeriod { get; set; }

		/// <summary>
		/// Gets or sets the connection timeout.
		/// </summary>
		[DataMember(Name = "connectionTimeout")]
		public TimeSpan ConnectionTimeout { get; set; }

		/// <summary>
		/// Gets or sets the retry setup connection period.
		/// </summary>
		[DataMember(Name = "retrySetupConnectionPeriod")]
		public TimeSpan RetrySetupConnectionPeriod { get; set; }

		/// <summary>
		/// Gets or sets number of retry attempts for setting up a connection
		/// </summary>
		[DataMember(Name = "maxRetryNumber")]
		public int MaxRetryNumber { get; set; }

		/// <summary>
		/// Database user name
		/// </summary>
		[Obsolete("Replaced by a new credentials configuration")]
		[RegistrySerializerIgnore]
		[DataMember(Name = "userName")]
		public string UserName { get; set; }

		/// <summary>
		/// Database password.
		/// </summary>
		[Obsolete("Replaced by a new credentials configuration")]
		[RegistrySerializerIgnore]
		[DataMember(Name = "password")]
		public string Password { get; set; }

		/// <summary>
		/// A new TimeSpan each time, 30 seconds.
		/// </summary>
		public static TimeSpan DefaultConnectionTimeout
		{
			get { return TimeSpan.FromSeconds(ConnectionTimeoutSeconds); }
		}
		
		/// <summary>
		/// 30 days, equal to TimeSpan.FromDays(30).
		/// </summary>
		public static TimeSpan DefaultRetentionPeriod
		{
			get { return TimeSpan.FromDays(RetentionPeriodInDays); }
		}

		public static TimeSpan DefaultRetrySetupConnectionPeriod
		{
			get { return TimeSpan.FromSeconds(RetrySetupConnectionPeriodSeconds); }
		}
	}
}
