using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Sql;
using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.Sql
{
	/// <summary>
	/// attachability settings for the agent
	/// </summary>
	[Serializable]
	[DataContract(Namespace = ServiceContractConstants.Core.ManagementNamespace, Name = "agentAttachabilitySettings")]
    public class AgentAttachabilitySettings : NightlySettings
    {
        /// <summary>
        /// <see cref="AgentAttachabilitySettings"/>
        /// </summary>
        public AgentAttachabilitySettings()
        {
            // The nightly attachability target starts at Default until changed.
            AttachabilityTarget = AttachabilityTarget.Default;
        }

        /// <summary>
        /// <see cref="AgentAttachabilitySettings.AttachabilityTarget"/>
        /// </summary>
		[DataMember(Name = "attachabilityTarget")]
        public AttachabilityTarget AttachabilityTarget { get; set; }
    }

    
    
    /// <summary>
    /// represents attachability setting for agent
    /// </summary>
    [Serializable]
    [DataContract(Namespace = ServiceContractConstants.Core.ManagementNamespace, Name = "agentSqlSettings")]
    public class AgentSqlSettings
    {
        /// <summary>
        /// <see cref="AgentSqlSettings.AgentSqlSettings"/>
        /// </summary>
        public AgentSqlSettings()
        {
            // The nightly attachability check is off by default, while log truncation is on.
            EnableNightlyAttachabilityCheck = false;
            EnableNightlyLogTruncation = true;
            AttachabilityTarget = AttachabilityTarget.Default;
        }

        /// <summary>
        /// <see cref="EnableNightlyAttachabilityCheck"/>
        /// </summary>
        [DataMember(Name = "enableNightlyAttachabilityCheck")]
        public bool EnableNightlyAttachabilityCheck { get; set; }
        /// <summary>
        /// <see cref="EnableNightlyLogTruncation" />
        /// </summary>
        [DataMember(Name = "enableNightlyLogTruncation")]
        public bool EnableNightlyLogTruncation { get; set; }
        /// <summary>
        /// <see cref="AgentSqlSettings.AttachabilityTarget"/>
        /// </summary>
        [DataMember(Name = "attachabilityTarget")]
        public AttachabilityTarget AttachabilityTarget { get; set; }
    }

    /// <summary>
    /// Exception that is thrown when SQL metadata cannot be obtained.
    /// </summary>
    [Serializable]
    public class CannotGetSqlMetadataException : ReplayException
    {
        /// <summary>
        /// <see cref="CannotGetSqlMetadataException(string)" />
        /// </summary>
        public CannotGetSqlMetadataException(string message) : base(message)
        {
        }

        /// <summary>
        /// <see cref="CannotGetSqlMetadataException(string, Exception)" />
        /// </summary>
        public CannotGetSqlMetadataException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// <see cref="CannotGetSqlMetadataException()" />
        /// </summary>
        public CannotGetSqlMetadataException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CannotGetSqlMetadataException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object
        /// data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information
        /// about the source or destination.</param>
        protected CannotGetSqlMetadataException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Exception that is thrown when a SQL Server installation is not found.
    /// </summary>
    [Serializable]
    public class SqlInstallationNotFoundException : ReplayException
    {
        /// <summary>
        /// <see cref="SqlInstallationNotFoundException(string)" />
        /// </summary>
        public SqlInstallationNotFoundException(string message) : base(message)
        {
        }

        /// <summary>
        /// <see cref="SqlInstallationNotFoundException(string, Exception)" />
        /// </summary>
        public SqlInstallationNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// <see cref="SqlInstallationNotFoundException()" />
        /// </summary>
        public SqlInstallationNotFoundException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlInstallationNotFoundException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object
        /// data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information
        /// about the source or destination.</param>
        protected SqlInstallationNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Signals a error during nightly attachability check.
    /// </summary>
    [Serializable]
    public class NightlyAttachabilityCheckFailedException : AttachabilityCheckFailedException
    {
        /// <summary>
        /// <see cref="NightlyAttachabilityCheckFailedException()"/>
        /// </summary>
        public NightlyAttachabilityCheckFailedException() { }

        /// <summary>
        /// <see cref="NightlyAttachabilityCheckFailedException(string)"/>
        /// </summary>
        public NightlyAttachabilityCheckFailedException(string message) : base(message) { }

        /// <summary>
        /// <see cref="NightlyAttachabilityCheckFailedException(string,Exception)"/>
        /// </summary>
        public NightlyAttachabilityCheckFailedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NightlyAttachabilityCheckFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object
        /// data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information
        /// about the source or destination.</param>
        protected NightlyAttachabilityCheckFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
