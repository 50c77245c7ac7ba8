/*
 * Carries what is needed to take a volume snapshot and serve its data. That covers the id and key,
 * the volumes, VSS writer exclusions and provider, and the shadow copy type. It also covers log
 * truncation, the data server port and network timeouts, VSS retry policy, and flags for
 * verification and for direct-to-target, cloud and self-backup transfers. The constructor fills
 * the log truncation request, an empty skip map and the VSS retry defaults, and every other member
 * keeps its type default until set.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    using System.Collections.Generic;

    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.ShadowCopy;
    using Replay.Common.Contracts.Transfer;

    [DataContract (Name = "takeSnapshotRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TakeSnapshotRequest
    {
        /// <summary>
        /// These give five seconds between VSS retries and three retries, and only the constructor
        /// applies them.
        /// </summary>
        private const int DefaultVssSecondsRetryDelay = 5;
        private const int DefaultVssRetryCount = 3;

        public TakeSnapshotRequest()
        {
            this.LogTruncationRequest = new LogTruncationRequest();
            // The map starts empty rather than null, so lookups by TargetComponentTypes work
            // before anything is added.
            this.SkipTargetComponents = new Dictionary<TargetComponentTypes, StringCollection>();
            this.VssSecondsRetryDelay = DefaultVssSecondsRetryDelay;
            this.VssRetryCount = DefaultVssRetryCount;
        }

        [DataMember (Name = "id")]
        public Guid Id { get; set; }

        [DataMember (Name = "key", IsRequired = false)]
        public string Key { get; set; }

        [DataMember (Name = "volumes")]
        public VolumeNameCollection Volumes { get; set; }

        /// <summary>
        /// Writers can be excluded by id here or by ExcludedWriter object below. Both lists are
        /// null unless a caller or the message supplies them.
        /// </summary>
        [DataMember (Name = "excludedVssWriterIds", IsRequired = false)]
        public Collection<Guid> ExcludedVssWriterIds { get; set; }

        [DataMember(Name = "excludedVssWriters", IsRequired = false)]
        public Collection<ExcludedWriter> ExcludedVssWriters { get; set; }

        [DataMember (Name = "shadowCopyType")]
        public ShadowCopyType ShadowCopyType { get; set; }

        [DataMember (Name = "logTruncationRequest")]
        public LogTruncationRequest LogTruncationRequest { get; set; }

        [DataMember(Name = "vssProviderId", IsRequired = false)]
        public Guid VssProviderId { get; set; }

        /// <summary>
        /// This is serialized as transferDataReaderPort, not under the property name.
        /// </summary>
        [DataMember (Name = "transferDataReaderPort")]
        public ushort TransferDataServerPort { get; set; }

        [DataMember (Name = "transferTimeout")]
        public TimeSpan TransferTimeout { get; set; }

        [DataMember (Name = "readTimeout")]
        public TimeSpan NetworkReadTimeout { get; set; }

        [DataMember (Name = "writeTimeout")]
        public TimeSpan NetworkWriteTimeout { get; set; }

        /// <summary>
        /// Reads as zero when absent from the message.
        /// </summary>
        [DataMember (Name = "latestEpochSeenByCore", IsRequired = false )]
        public uint LatestEpochSeenByCore { get; set; }

        [DataMember(Name = "vssSecondsRetryDelay", IsRequired = false)]
        public uint VssSecondsRetryDelay { get; set; }
        
        [DataMember(Name = "vssRetryCount", IsRequired = false)]
        public uint VssRetryCount { get; set; }

        [DataMember(Name = "enableVerification", IsRequired = false)]
        public bool EnableVerification { get; set; }

        /// <summary>
        /// Maps each component type to a StringCollection, and the dictionary rules allow each type
        /// only once.
        /// </summary>
        [DataMember (Name = "skipTargetComponents", IsRequired = false)]
        public Dictionary<TargetComponentTypes, StringCollection> SkipTargetComponents { get; set; }

        [DataMember (Name = "performDirectToTargetTransfer", IsRequired = false)]
        public bool PerformDirectToTargetTransfer { get; set; }

        [DataMember (Name = "performCloudTransfer", IsRequired = false)]
        public bool PerformCloudTransfer { get; set; }

        [DataMember(Name = "performSelfBackup", IsRequired = false)]
        public bool PerformSelfBackup { get; set; }

        /// <summary>
        /// The key is sent as a collection of single bytes rather than as a byte array.
        /// </summary>
        [DataMember(Name = "transferEncryptionKey", IsRequired = false)]
        public Collection<byte> TransferEncryptionKey { get; set; }

        [DataMember(Name = "excludedFilesSettings", IsRequired = false)]
        public ExcludedFilesSettings ExcludedFilesSettings { get; set; }
    }
}
