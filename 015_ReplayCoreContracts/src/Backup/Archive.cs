using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Backup.Locations;
using Replay.Core.Contracts.Replication;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Backup
{
    /// <summary>
    /// The protected SerializationInfo constructor lets this exception cross serialization
    /// boundaries.
    /// </summary>
    [Serializable]
    public class ArchiveCorruptedException : ReplayException
    {
        public ArchiveCorruptedException()
        {
        }

        public ArchiveCorruptedException(string message)
            :
                base(message)
        {
        }

        public ArchiveCorruptedException(string message, Exception innerException)
            :
                base(message, innerException)
        {
        }

        protected ArchiveCorruptedException(SerializationInfo info, StreamingContext context)
            :
                base(info, context)
        {
        }
    }

    /// <summary>
    /// BackupItemInfo has no DataContract attributes, so it is not part of the data contracts.
    /// </summary>
    public class BackupItemInfo
    {
        /// <summary>
        /// RootPath can be set only here, because its setter is private.
        /// </summary>
        public BackupItemInfo(string rootPath)
        {
            RootPath = rootPath;
        }

        /// <summary>
        /// Represents an identifier of an item.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Represents a number of the item in the chain.
        /// </summary>
        public uint Number { get; set; }

        /// <summary>
        /// Root path which is equal to manifest file path and has no trailing slash.
        /// </summary>
        public string RootPath { get; private set; }

        /// <summary>
        /// Represents children if there are required to complete.
        /// </summary>
        public Lazy<ICollection<BackupItemInfo>> Children { get; set; }
    }

    /// <summary>
    /// BackupItems is a Lazy, so the epoch items are loaded only when Value is first read.
    /// </summary>
    public class BackupItemCoreInfo : BackupItemInfo
    {
        public BackupItemCoreInfo(string rootPath)
            : base(rootPath)
        {
        }

        public Lazy<ICollection<BackupEpochItemInfo>> BackupItems { get; set; }
    }

    /// <summary>
    /// Represents a request to retrieve a segment from Amazon Glacier.
    /// </summary>
    [DataContract(
        Name = "glacierRetrievalJobRequest",
        Namespace = "http://ralridor.com/management/api/2010/05")]  
    public class GlacierRetrievalJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets the <see cref="BackupLocation"/>.
        /// </summary>
        [DataMember(Name = "location")]
        public AmazonCloudBackupLocation Location { get; set; }

        /// <summary>
        /// Gets or sets item which need to be retrieved from AWS.
        /// </summary>
        [DataMember(Name = "itemToRetrieve")]
        public Locations.Glacier.GlacierSegmentImportParameter ItemToRetrieve { get; set; }
    }

    /// <summary>
    /// Represents a request to restore archive.
    /// </summary>
    [DataContract(
         Name = "restoreArchiveRequest",
         Namespace = "http://ralridor.com/management/api/2010/05")]       
    public class RestoreArchiveJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// The relationship collection starts out empty only when the object is built with new. A
        /// deserialized request keeps whatever was sent, which may be null.
        /// </summary>
        public RestoreArchiveJobRequest()
        {
            AgentsRepositoriesForRestore = new AgentRepositoryRelationshipCollection();
        }

        /// <summary>
        /// Gets or sets the identifier of the <see cref="ApplianceInfo"/>.
        /// </summary>
        [DataMember(Name = "coreId")]
        public Guid CoreId { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the <see cref="Backup"/>.
        /// </summary>
        [DataMember(Name = "backupId")]
        public Guid BackupId { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="BackupLocation"/>.
        /// </summary>
        [DataMember(Name = "location")]
        public BackupLocation Location { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the <see cref="Repository"/>.
        /// </summary>
        [Obsolete("use AgentsRepositoriesForRestore")]
        [DataMember(Name = "defaultRepository")]
        public Guid DefaultRepositoryId { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the slave <see cref="ApplianceInfo"/>.
        /// </summary>
        [DataMember(Name = "slaveCoreId")]
        public Guid SlaveCoreId { get; set; }

        /// <summary>
        /// Gets or sets the index of a segment on which restoration has been stopped last time.
        /// </summary>
        [DataMember(Name = "previousSegmentIndex")]
        public int PreviousSegmentIndex { get; set; }

        /// <summary>
        /// Gets or sets the identifier of a manifest which is currently being restored. 
        /// </summary>
        [DataMember(Name = "manifestId")]
        public Guid ManifestId { get; set; }

        /// <summary>
        /// IsSeedDrive, IgnoreArchiveErrors and EnableSafeDataStoring all default to false unless a
        /// caller sets them.
        /// </summary>
        [DataMember(Name = "isSeedDrive")]
        public bool IsSeedDrive { get; set; }

		[DataMember(Name = "ignoreArchiveErrors")]
        public bool IgnoreArchiveErrors { get; set; }

        [DataMember(Name = "enableSafeDataStoring")]
        public bool EnableSafeDataStoring { get; set; }

        /// <summary>
        /// Gets or sets a collection of <see cref="AgentRepositoryRelationship"/>.
        /// </summary>
        [DataMember(Name = "agentsRepositoriesForRestore")]
        public AgentRepositoryRelationshipCollection AgentsRepositoriesForRestore { get; set; }

        /// <summary>
        /// The check runs against the base class's AgentIds, not against
        /// AgentsRepositoriesForRestore.
        /// </summary>
        public override bool InvolvesAgentId(Guid agentId)
        {
            return AgentIds.Contains(agentId);
        }
    } 

    /// <summary>
    /// Represents configuration of a Restore Job.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "scheduledRestoreJobConfiguration",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ScheduledRestoreJobConfiguration : ScheduledArchiveConfiguration
    {
        /// <summary>
        /// The relationship collection starts out empty on construction so callers can add to it
        /// directly.
        /// </summary>
        public ScheduledRestoreJobConfiguration()
        {
            CoreAgentsRelationships = new CoreAgentsRelationshipCollection();
        }

        /// <summary>
        /// Gets or sets DR resources relationships. Core is a safe core.
        /// </summary>
        [DataMember(Name = "coreAgentsRelationships")]
        public CoreAgentsRelationshipCollection CoreAgentsRelationships { get; set; }

        /// <summary>
        /// This member is named "defaultRepository" on the wire, the same name as the obsolete
        /// member on RestoreArchiveJobRequest.
        /// </summary>
        [DataMember(Name = "defaultRepository")]
        public Guid DefaultRepositoryId { get; set; }
    }

    /// <summary>
    /// Represents configuration of a Backup Job.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "scheduledBackupJobConfiguration",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ScheduledBackupJobConfiguration : ScheduledArchiveConfiguration
    {
        /// <summary>
        /// BuildChain defaults to true only when the object is built with new. A deserialized
        /// configuration takes the sent value, or false if the member is absent.
        /// </summary>
        public ScheduledBackupJobConfiguration()
        {
            BuildChain = true;
        }

        /// <summary>
        /// Gets or sets a value that represent whether the chain needs to be built after backup or not.
        /// </summary>
        [DataMember(Name = "buildChain")]
        public bool BuildChain { get; set; }

        /// <summary>
        /// gets or sets a date and time of the last archived recovery point.
        /// </summary>
        [DataMember(Name = "lastArchivedRecoveryPointTimestamp")]
        public DateTime LastArchivedRecoveryPointTimestamp { get; set; }
    }
    
    /// <summary>
    /// Represents a collection of <see cref="ScheduledArchiveConfiguration"/>.
    /// </summary>
    [Serializable]
    [CollectionDataContract(
        Name = "scheduledArchiveConfigurationCollection",
        ItemName = "scheduledArchiveConfiguration",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ScheduledArchiveConfigurationCollection : Collection<ScheduledArchiveConfiguration>
    {
        public ScheduledArchiveConfigurationCollection()
        {
        }

        /// <summary>
        /// This constructor wraps the given list without copying it, so later changes to that list
        /// show up in this collection.
        /// </summary>
        public ScheduledArchiveConfigurationCollection(IList<ScheduledArchiveConfiguration> list)
            : base(list)
        {
        }
    }
}
