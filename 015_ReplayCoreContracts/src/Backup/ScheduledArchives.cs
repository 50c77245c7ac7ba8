/*
 * Holds the contracts for scheduled archives. An abstract configuration adds a backup location and
 * agent IDs to SchedulingConfiguration. A settings class keeps a collection of these
 * configurations, and an exception reports settings that are invalid.
 */
using Replay.Common.Contracts;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Backup.Locations;
using Replay.Core.Contracts.Scheduling;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup
{
    [Serializable]
    [DataContract(Name = "scheduledArchiveConfiguration", Namespace = ReplayConstants.DataContractNamespace)]
    [KnownType(typeof(ScheduledBackupJobConfiguration))]
    [KnownType(typeof(ScheduledRestoreJobConfiguration))]
    public abstract class ScheduledArchiveConfiguration : SchedulingConfiguration
    {
        [DataMember(Name = "location")]
        public BackupLocation Location { get; set; }

        [DataMember(Name = "agentIds")]
        public AgentIdsCollection AgentIds { get; set; }
    }

    [Serializable]
    [DataContract(Name = "scheduledArchivesSettings", Namespace = ReplayConstants.DataContractNamespace)]
    public class ScheduledArchivesSettings
    {
        public ScheduledArchivesSettings()
        {
            // Starts empty, so a new settings object has no scheduled archives rather than a null
            // collection.
            ScheduledArchives = new ScheduledArchiveConfigurationCollection();
        }

        [DataMember(Name = "scheduledArchives")]
        public ScheduledArchiveConfigurationCollection ScheduledArchives { get; set; }   
    }

    /// <summary>
    /// ReplayException raised for invalid scheduled archive settings. Its constructors only forward
    /// to the base.
    /// </summary>
    [Serializable]
    public class InvalidScheduledArchiveSettingsException : ReplayException
    {
        public InvalidScheduledArchiveSettingsException()
        {
        }

        public InvalidScheduledArchiveSettingsException(string message) : base(message)
        {
        }

        public InvalidScheduledArchiveSettingsException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected InvalidScheduledArchiveSettingsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
