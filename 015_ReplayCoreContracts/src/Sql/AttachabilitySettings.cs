using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.Core.Contracts.Settings;
using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.Sql
{
    /// <summary>
    /// Represents settings for connecting to a SQL Server instance to check attachability.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = ServiceContractConstants.Core.ManagementNamespace, Name = "attachabilitySettings")]
    public class AttachabilitySettings : NightlySettings
    {
        /// <summary>
        /// <see cref="AttachabilitySettings"/>
        /// </summary>
        public AttachabilitySettings()
        {
            // Windows authentication is the default, so UserName and Password are ignored until it
            // is turned off.
            UseWindowsAuthentication = true;
            // Connection timeout 5 seconds; execution timeout 10 minutes.
            ConnectionTimeout = new TimeSpan(0, 0, 5);
            ExecutionTimeout = new TimeSpan(0, 10, 0);
            // A span of minus one second; kept as written, and its effect rests on the code that
            // reads it.
            SqlDatabaseLockTimeout = new TimeSpan(0, 0, -1);
            // Attach check retries 2 times, detach retries 10 times.
            MaxRetries = 2;
            MaxDetachRetries = 10;
            SkipCheckWhenFileStreamPathTooLong = false;
            // Agent-side attachability is on by default.
            IsAgentSideAttachabilityEnabled = true;
        }

        /// <summary>
        /// SQL Server 2005 instance name.
        /// </summary>
        [DataMember(Name = "sql2005InstanceName")]
        public string Sql2005InstanceName { get; set; }

        /// <summary>
        /// SQL Server 2008 instance name.
        /// </summary>
        [DataMember(Name = "sql2008InstanceName")]
        public string Sql2008InstanceName { get; set; }

        /// <summary>
        /// SQL Server 2008R2 instance name.
        /// </summary>
        [DataMember(Name = "sql2008R2InstanceName")]
        public string Sql2008R2InstanceName { get; set; }

        /// <summary>
        /// SQL Server 2012 instance name.
        /// </summary>
        [DataMember(Name = "sql2012InstanceName")]
        public string Sql2012InstanceName { get; set; }

        /// <summary>
        /// SQL Server 2014 instance name.
        /// </summary>
        [DataMember(Name = "sql2014InstanceName")]
        public string Sql2014InstanceName { get; set; }

        /// <summary>
        /// SQL Server 2016 instance name.
        /// </summary>
        [DataMember(Name = "sql2016InstanceName")]
        public string Sql2016InstanceName { get; set; }

        /// <summary>
        /// SQL Server 2017 instance name.
        /// </summary>
        [DataMember(Name = "sql2017InstanceName")]
        public string Sql2017InstanceName { get; set; }

        /// <summary>
        /// SQL Server 2019 instance name.
        /// </summary>
        [DataMember(Name = "sql2019InstanceName")]
        public string Sql2019InstanceName { get; set; }

        /// <summary>
        /// Determines whether to use Windows or SQL Authentication.
        /// </summary>
        [DataMember(Name = "useWindowsAuthentication")]
        public bool UseWindowsAuthentication { get; set; }

        /// <summary>
        /// If <see cref="UseWindowsAuthentication"/> is false, specify user name with which to connect to server.
        /// </summary>
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        /// <summary>
        /// If <see cref="UseWindowsAuthentication"/> is false, store password with wich to connect to to server.
        /// </summary>
        [EncryptedConfigurationItem]
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Returns the user account identifier to apply.
        /// </summary>
        [DataMember(Name = "credentialsAccountId")]
        public Guid CredentialsAccountId { get; set; }

        /// <summary>
        /// Timeout for connecting to SQL Server.
        /// </summary>
        [DataMember(Name = "connectionTimeout")]
        public TimeSpan ConnectionTimeout { get; set; }

        /// <summary>
        /// Specifies if current agent service identity should be used when connecting using <see cref="UseWindowsAuthentication"/> authentication.
        /// </summary>
        [DataMember(Name = "useCurrentIdentityForWindowsAuthentication")]
        public bool UseCurrentIdentityForWindowsAuthentication { get; set; }

        /// <summary>
        /// Timeout for attach check.
        /// </summary>
        [DataMember(Name = "executionTimeout")]
        public TimeSpan ExecutionTimeout { get; set; }

        /// <summary>
        /// Indicates attachability lock timeout.
        /// </summary>
        [DataMember(Name = "sqlDatabaseLockTimeout")]
        public TimeSpan SqlDatabaseLockTimeout { get; set; }

        /// <summary>
        /// Number of retries performed for attach check.
        /// </summary>
        [DataMember(Name = "maxRetries")]
        public uint MaxRetries { get; set; }

        /// <summary>
        /// Number of retries performed when dettaching the database during the attachability check procedure.
        /// </summary>
        [DataMember(Name = "maxDetachRetries")]
        public uint MaxDetachRetries { get; set; }

        /// <summary>
        /// Determines if attached check when the FILESTREAM path is too long should be skipped <see cref="AttachabilityCheckFailedException.IsSqlFileStreamPathTooLong"/> 
        /// </summary>
        [DataMember(Name = "skipCheckWhenFileStreamPathTooLong")]
        public bool SkipCheckWhenFileStreamPathTooLong { get; set; }

        /// <summary>
        /// Indiactes what Attaachability mode should be used. On-Core Disable - opertation in Inbox Apps, or Nightly Attachability mode. <para/>
        /// On Agent Disable - operation in Recovery Orchestration mode 
        /// </summary>
        [DataMember(Name = "isAgentSideAttachabilityEnabled")]
        public bool IsAgentSideAttachabilityEnabled { get; set; }

        /// <summary>
        /// Optional. Determines if a pooled connection is required
        /// </summary>
        [DataMember(Name = "nonPooledConnection")]
        public bool NonPooledConnection { get; set; }

        /// <summary>
        /// Indicates if any SQL instance is configured.
        /// </summary>
        public bool IsConfigured()
        {
            // Returns true when at least one version slot holds a name; null and empty both count
            // as not set.
            return !string.IsNullOrEmpty(Sql2005InstanceName)
                || !string.IsNullOrEmpty(Sql2008InstanceName)
                || !string.IsNullOrEmpty(Sql2008R2InstanceName)
                || !string.IsNullOrEmpty(Sql2012InstanceName)
                || !string.IsNullOrEmpty(Sql2014InstanceName)
                || !string.IsNullOrEmpty(Sql2016InstanceName)
                || !string.IsNullOrEmpty(Sql2017InstanceName)
                || !string.IsNullOrEmpty(Sql2019InstanceName);
        }
    }
}
