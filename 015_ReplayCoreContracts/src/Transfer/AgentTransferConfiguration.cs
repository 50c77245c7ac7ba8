/*
 * Holds the per-agent transfer settings exchanged as a management API data contract: concurrency
 * and queue limits, segment size, retry policy, timeouts, the data port, excluded writers and
 * feature switches. The constructor assigns a default to most settings, while EnableVerification,
 * CombineRequests, EnableSyntheticIncremental and IsTransferEncrypted stay false. Equals and
 * GetHashCode compare the settings value by value in the same field order.
 * ToAgentTransferConfigurationParameter copies a subset of the settings into an
 * AgentTransferConfigurationParameter. Wire names come from the DataMember attributes, so renaming
 * a property keeps the serialized form, but changing a Name alters it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using Replay.Common.Contracts.PowerShellExecution;
using Replay.Common.Contracts.Transfer;
using Guid = System.Guid;

namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// With DataContract applied, only members marked DataMember belong to the contract, so the
    /// static writer ids and the constant below are never serialized with an instance.
    /// </summary>
    [Serializable]
    [DataContract(Name = "xferConfig", Namespace = CoreContracts.ManagementApiNamespace)]
    public class AgentTransferConfiguration
    {
        /// <summary>
        /// Id of the non-VSS Writer (ASR Writer)
        /// </summary>
        public static readonly Guid AsrWriterId = new Guid("be000cbe-11fe-4426-9c58-531aa6355fc4");
        /// <summary>
        /// Paired with AsrWriterId to build the single default entry of ExcludedWriterIds in the
        /// constructor.
        /// </summary>
        public const string AsrWriterName = "ASR Writer";
        public static readonly Guid OracleVssWriterId = new Guid("26d02976-b909-43ad-af7e-62a4f625e372");

        /// <summary>
        /// These defaults apply only when the object is created with new. DataContractSerializer
        /// does not run constructors when it deserializes, so a member missing from incoming data
        /// keeps its language default, not the value set here.
        /// </summary>
        public AgentTransferConfiguration()
        {
            Priority = Priority.Default;
            UseDefaultMaxRetries = true;
            // UseDefaultMaxRetries is true, and MaxRetries takes the transfer queue's
            // DefaultMaxRetries, which is 0.
            MaxRetries = TransferQueueServiceConfiguration.DefaultMaxRetries;
            ProviderId = Guid.Empty;
            // The default list holds exactly one writer, the ASR writer. Assigning a new
            // collection to the property replaces that entry rather than adding to it.
            ExcludedWriterIds = new Collection<ExcludedWriter>
            {
                new ExcludedWriter { Id = AsrWriterId, Name = AsrWriterName },
            };
            TransferDataServerPort = 8009;
            TransferTimeout = TimeSpan.FromMinutes(10);
            NetworkReadTimeout = TimeSpan.FromSeconds(10);
            NetworkWriteTimeout = TimeSpan.FromSeconds(10);
            SnapshotTimeout = TimeSpan.FromMinutes(10);
            CleanSnapshotTimeout = TimeSpan.FromMinutes(10);
            MaxConcurrentStreams = 8;
            MaxTransferQueueDepth = 64;
            MaxConcurrentWrites = 8;
            InitialQueueSize = 0;
            // 4 * 1024 * 1024 = 4,194,304. The product is computed as int, which does not
            // overflow, and is then widened to ulong.
            MaxSegmentSize = 4 * 1024 * 1024;
            MinVolumeFreeSpacePercents = 20;
            MaxChangeLogsSizePercents = 45;
            EnableDirectToTargetTransfer = true;
            EnableCloudTransfer = true;
            MaxConcurrentDirectToTargetWrites = 8;
            GetChangedBlocksRetries = 3;
            // The property is a nullable bool, so setting it true means a freshly constructed
            // instance never holds null. Assigned or deserialized values still can be null.
            ClientSideDeduplication = true;
            GetChangedBlocksRetryInterval = TimeSpan.FromSeconds(10);
            ExcludedFilesSettings = new ExcludedFilesSettings();
        }

        [DataMember(Name = "maxConcurrentStreams")]
        public uint MaxConcurrentStreams { get; set; }

        [DataMember(Name = "maxTransferQueueDepth")]
        public uint MaxTransferQueueDepth { get; set; }

        [DataMember(Name = "maxConcurrentWrites")]
        public uint MaxConcurrentWrites { get; set; }

        [DataMember(Name = "maxConcurrentDirectToTargetWrites")]
        public uint MaxConcurrentDirectToTargetWrites { get; set; }

        [DataMember(Name = "maxSegmentSize")]
        public ulong MaxSegmentSize { get; set; }

        [DataMember(Name = "priority")]
        public Priority Priority { get; set; }

        [DataMember(Name = "getChangedBlocksRetries")]
        public uint GetChangedBlocksRetries { get; set; }

        /// <summary>
        /// How many times Agent is about to send the transfer after failure.
        /// </summary>
        [DataMember(Name = "maxRetries")]
        public int MaxRetries { get; set; }

        /// <summary>
        /// Whether the transfer is to be retried by the default number of times
        /// </summary>
        [DataMember(Name = "useDefaultMaxRetries")]
        public bool UseDefaultMaxRetries { get; set; }

        /// <summary>
        /// Defaults to Guid.Empty from the constructor. It takes part in equality and hashing like
        /// the other Guid-valued settings.
        /// </summary>
        [DataMember(Name = "providerId")]
        public Guid ProviderId { get; set; }

        /// <summary>
        /// Serialized as excludedWriterIds, although each element is an ExcludedWriter carrying
        /// both an Id and a Name.
        /// </summary>
        [DataMember(Name = "excludedWriterIds")]
        public Collection<ExcludedWriter> ExcludedWriterIds { get; set; }

        /// <summary>
        /// Port that we listen to for incoming transfer data connections.
        /// </summary>
        [DataMember(Name = "transferDataReaderPort")]
        public ushort TransferDataServerPort { get; set; }

        [DataMember(Name = "snapshotTimeout")]
        public TimeSpan SnapshotTimeout { get; set; }

        [DataMember(Name = "cleanSnapshotTimeout")]
        public TimeSpan CleanSnapshotTimeout { get; set; }

        [DataMember(Name = "transferTimeout")]
        public TimeSpan TransferTimeout { get; set; }

        /// <summary>
        /// Serialized as readTimeout; the next property is serialized as writeTimeout. Neither uses
        /// its property name on the wire.
        /// </summary>
        [DataMember(Name = "readTimeout")]
        public TimeSpan NetworkReadTimeout { get; set; }

        [DataMember(Name = "writeTimeout")]
        public TimeSpan NetworkWriteTimeout { get; set; }

        [DataMember(Name = "initialQueueSize")]
        public uint InitialQueueSize { get; set; }

        [DataMember(Name = "minVolumeFreeSpacePercents")]
        public uint MinVolumeFreeSpacePercents { get; set; }

        [DataMember(Name = "maxChangeLogsSizePercents")]
        public uint MaxChangeLogsSizePercents { get; set; }

        /// <summary>
        /// Indicate whether core needs to run verification on this agent or not
        /// </summary>
        [DataMember(Name = "enableVerification")]
        public bool EnableVerification { get; set; }

        [DataMember(Name = "enableDirectToTargetTransfer")]
        public bool EnableDirectToTargetTransfer { get; set; }

        /// <summary>
        /// Whether to combine requests into bigger ones if possible.
        /// </summary>
        [DataMember(Name = "combineRequests")]
        public bool CombineRequests { get; set; }

        /// <summary>
        /// Enable/Disable optimised differential transfer from supported agents
        /// </summary>
        [DataMember(Name = "enableSyntheticIncremental")]
        public bool EnableSyntheticIncremental { get; set; }

        [DataMember(Name = "enableCloudTransfer")]
        public bool EnableCloudTransfer { get; set; }

        /// <summary>
        /// Nullable, so Equals treats null, true and false as three distinct values.
        /// </summary>
        [DataMember(Name = "clientSideDeduplication")]
        public bool? ClientSideDeduplication { get; set; }

        [DataMember(Name = "isTransferEncrypted")]
        public bool IsTransferEncrypted { get; set; }

        [DataMember(Name = "getChangedBlocksRetryInterval")]
        public TimeSpan GetChangedBlocksRetryInterval { get; set; }

        [DataMember(Name = "excludedFilesSettings")]
        public ExcludedFilesSettings ExcludedFilesSettings { get; set; }

        /// <summary>
        /// Requires the exact same runtime type, so an instance of a derived class never equals a
        /// base instance even when every compared setting matches. This null check is also what
        /// allows the typed overload below to assume a non-null argument.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((AgentTransferConfiguration)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the repeated multiply-by-397 steps wrap around on overflow instead of
            // throwing when the project compiles in checked mode.
            unchecked
            {
                // Worked with the defaults 8, 64 and 8: 8*397 = 3176, then 3176^64 = 3112, then
                // 3112*397 = 1,235,464, then ^8 = 1,235,456, then *397 = 490,476,032. These steps
                // run in uint arithmetic before the cast to int.
                int hashCode = (int)(((((MaxConcurrentStreams * 397) ^ MaxTransferQueueDepth) * 397) ^ MaxConcurrentWrites) * 397);
                // Operator precedence puts * before ^, so this reads ((hashCode ^ segmentHash) *
                // 397) ^ (int)Priority. This line folds in two fields, while each later line folds
                // in one.
                hashCode = (hashCode ^ MaxSegmentSize.GetHashCode()) * 397 ^ (int)Priority;
                hashCode = (hashCode * 397) ^ MaxRetries;
                hashCode = (hashCode * 397) ^ UseDefaultMaxRetries.GetHashCode();
                hashCode = (hashCode * 397) ^ ProviderId.GetHashCode();
                hashCode = (hashCode * 397) ^ (ExcludedWriterIds != null ? ExcludedWriterIds.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ TransferDataServerPort.GetHashCode();
                hashCode = (hashCode * 397) ^ SnapshotTimeout.GetHashCode();
                hashCode = (hashCode * 397) ^ CleanSnapshotTimeout.GetHashCode();
                hashCode = (hashCode * 397) ^ TransferTimeout.GetHashCode();
                hashCode = (hashCode * 397) ^ NetworkReadTimeout.GetHashCode();
                hashCode = (hashCode * 397) ^ NetworkWriteTimeout.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)InitialQueueSize;
                hashCode = (hashCode * 397) ^ (int)MinVolumeFreeSpacePercents;
                hashCode = (hashCode * 397) ^ (int)MaxChangeLogsSizePercents;
                hashCode = (hashCode * 397) ^ EnableVerification.GetHashCode();
                hashCode = (hashCode * 397) ^ EnableDirectToTargetTransfer.GetHashCode();
                hashCode = (hashCode * 397) ^ MaxConcurrentDirectToTargetWrites.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)GetChangedBlocksRetries;
                // Nullable<bool>.GetHashCode returns 0 for null, and false also hashes to 0. Null
                // and false therefore collide here, while Equals still tells them apart.
                hashCode = (hashCode * 397) ^ ClientSideDeduplication.GetHashCode();
                hashCode = (hashCode * 397) ^ IsTransferEncrypted.GetHashCode();
                hashCode = (hashCode * 397) ^ (ExcludedFilesSettings != null ? ExcludedFilesSettings.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ EnableSyntheticIncremental.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Builds a new parameter object by copying settings field by field. CombineRequests,
        /// EnableCloudTransfer, ClientSideDeduplication, IsTransferEncrypted and
        /// GetChangedBlocksRetryInterval are not among the fields copied, so any new setting needs
        /// its own line here if the parameter should carry it.
        /// </summary>
        public AgentTransferConfigurationParameter ToAgentTransferConfigurationParameter()
        {
            return new AgentTransferConfigurationParameter
            {
                MaxConcurrentStreams = this.MaxConcurrentStreams,
                MaxConcurrentWrites = this.MaxConcurrentWrites,
                UseDefaultMaxRetries = this.UseDefaultMaxRetries,
                MaxRetries = this.MaxRetries,
                InitialQueueSize = this.InitialQueueSize,
                MaxSegmentSize = this.MaxSegmentSize,
                MaxTransferQueueDepth = this.MaxTransferQueueDepth,
                NetworkReadTimeout = this.NetworkReadTimeout,
                NetworkWriteTimeout = this.NetworkWriteTimeout,
                Priority = this.Priority,
                ProviderId = this.ProviderId,
                SnapshotTimeout = this.SnapshotTimeout,
                CleanSnapshotTimeout = this.CleanSnapshotTimeout,
                TransferDataServerPort = this.TransferDataServerPort,
                TransferTimeout = this.TransferTimeout,
                ExcludedWriterIds = this.ExcludedWriterIds,
                MinVolumeFreeSpacePercents = this.MinVolumeFreeSpacePercents,
                MaxChangeLogsSizePercents = this.MaxChangeLogsSizePercents,
                EnableVerification = this.EnableVerification,
                EnableDirectToTargetTransfer = this.EnableDirectToTargetTransfer,
                MaxConcurrentDirectToTargetWrites = this.MaxConcurrentDirectToTargetWrites,
                GetChangedBlocksRetries = this.GetChangedBlocksRetries,
                ExcludedFilesSettings = this.ExcludedFilesSettings,
                EnableSyntheticIncremental = this.EnableSyntheticIncremental
            };
        }

        /// <summary>
        /// Assumes other is not null; the object overload guarantees this. ExcludedWriterIds match
        /// when both are the same reference (both null included), or when both are non-null and
        /// hold equal elements in the same order, so {A, B} does not equal {B, A}.
        /// ExcludedFilesSettings is compared with ==. CombineRequests, EnableCloudTransfer and
        /// GetChangedBlocksRetryInterval are left out of both this comparison and GetHashCode.
        /// </summary>
        protected bool Equals(AgentTransferConfiguration other)
        {
            return this.MaxConcurrentStreams == other.MaxConcurrentStreams
                && this.MaxTransferQueueDepth == other.MaxTransferQueueDepth
                && this.MaxConcurrentWrites == other.MaxConcurrentWrites
                && this.MaxSegmentSize == other.MaxSegmentSize
                && this.Priority == other.Priority
                && this.MaxRetries == other.MaxRetries
                && this.UseDefaultMaxRetries.Equals(other.UseDefaultMaxRetries)
                && this.ProviderId.Equals(other.ProviderId)
                && (this.ExcludedWriterIds == other.ExcludedWriterIds
                    || (this.ExcludedWriterIds != null && other.ExcludedWriterIds != null
                        && this.ExcludedWriterIds.SequenceEqual(other.ExcludedWriterIds)))
                && this.TransferDataServerPort == other.TransferDataServerPort
                && this.SnapshotTimeout.Equals(other.SnapshotTimeout)
                && this.CleanSnapshotTimeout.Equals(other.CleanSnapshotTimeout)
                && this.TransferTimeout.Equals(other.TransferTimeout)
                && this.NetworkReadTimeout.Equals(other.NetworkReadTimeout)
                && this.NetworkWriteTimeout.Equals(other.NetworkWriteTimeout)
                && this.InitialQueueSize == other.InitialQueueSize
                && this.MinVolumeFreeSpacePercents == other.MinVolumeFreeSpacePercents
                && this.MaxChangeLogsSizePercents == other.MaxChangeLogsSizePercents
                && this.EnableVerification.Equals(other.EnableVerification)
                && this.EnableDirectToTargetTransfer.Equals(other.EnableDirectToTargetTransfer)
                && this.GetChangedBlocksRetries == other.GetChangedBlocksRetries
                && this.MaxConcurrentDirectToTargetWrites.Equals(other.MaxConcurrentDirectToTargetWrites)
                && this.ClientSideDeduplication.Equals(other.ClientSideDeduplication)
                && this.IsTransferEncrypted == other.IsTransferEncrypted
                && this.ExcludedFilesSettings == other.ExcludedFilesSettings
                && this.EnableSyntheticIncremental == other.EnableSyntheticIncremental;
        }
    }
}
