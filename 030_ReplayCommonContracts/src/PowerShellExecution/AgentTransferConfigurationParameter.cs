namespace Replay.Common.Contracts.PowerShellExecution
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Transfer;

    /// <summary>
    /// Transfer parameters.
    /// </summary>
    [Serializable]
    [DataContract(Name = "agentTransferConfigurationParameter", Namespace = ContractNamespace.V_2010_05)]
    public class AgentTransferConfigurationParameter
    {
        /// <summary>
        /// ID of ASR Writer, which must be excluded from all calculations.
        /// </summary>
        public const string AsrWriterId = "be000cbe-11fe-4426-9c58-531aa6355fc4";

        /// <summary>
        /// ASR Writer name.
        /// </summary>
        public const string AsrWriterName = "ASR Writer";

        /// <summary>
        /// Name of VSS Writer, which provides database access which must be excluded from all calculations.
        /// </summary>
        private const string OracleVssWriterName = "Oracle VSS Writer";

        /// <summary>
        /// Id of VSS Writer, which provides database access which must be excluded from all calculations.
        /// </summary>
        private const string OracleVssWriterId = "26d02976-b909-43ad-af7e-62a4f625e372";

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentTransferConfigurationParameter"/> class.
        /// </summary>
        public AgentTransferConfigurationParameter()
        {
            // These defaults apply only to instances created in code. DataContractSerializer does
            // not run constructors, so a deserialized instance holds only what the message
            // carries.
            this.Priority = Priority.Default;
            // While this flag is true, MaxRetries is ignored, so the 3 below takes effect only
            // after it is set to false.
            this.UseDefaultMaxRetries = true;
            this.MaxRetries = 3;
            this.ProviderId = Guid.Empty;
            // ASR Writer and Oracle VSS Writer are excluded by default. A caller that replaces the
            // collection drops both unless it adds them back.
            this.ExcludedWriterIds = new System.Collections.ObjectModel.Collection<ExcludedWriter>
            {
                new ExcludedWriter
                {
                    // Guid.Parse runs on every construction. The constant strings must stay valid
                    // GUID text, or the constructor throws FormatException. Because Name is set,
                    // matching also requires the writer name to match, ignoring case.
                    Id = Guid.Parse(AsrWriterId),
                    Name = AsrWriterName,
                },
                new ExcludedWriter
                {
                    Id = Guid.Parse(OracleVssWriterId),
                    Name = OracleVssWriterName,
                },
            };

            // The property is a ushort, so any port must be 0 to 65535.
            this.TransferDataServerPort = 8009;
            // Ten minutes for the whole transfer. The read and write timeouts below are five
            // minutes each.
            this.TransferTimeout = new TimeSpan(0, 10, 0);
            this.NetworkReadTimeout = new TimeSpan(0, 5, 0);
            this.NetworkWriteTimeout = new TimeSpan(0, 5, 0);
            // Snapshot and stale-snapshot cleanup requests each get ten minutes.
            this.SnapshotTimeout = new TimeSpan(0, 10, 0);
            this.CleanSnapshotTimeout = new TimeSpan(0, 10, 0);

            this.MaxConcurrentStreams = 8;
            this.MaxTransferQueueDepth = 64;
            this.MaxConcurrentWrites = 8;
            // 0 leaves the per-second request rate unlimited. With EmitDefaultValue = false, the
            // member is also left out of the serialized message while it is 0.
            this.InitialQueueSize = 0;
            // 4194304 = 4 * 1024 * 1024 bytes, so each request carries at most 4 MiB of block
            // data. With 8 concurrent writes, up to 32 MiB can be in flight.
            this.MaxSegmentSize = 4194304;
            // Percentages of volume space, expected in the range 0 to 100. The 10 here and the 60
            // below are not range-checked in this class.
            this.MinVolumeFreeSpacePercents = 10;
            this.MaxChangeLogsSizePercents = 60;
            this.MaxConcurrentDirectToTargetWrites = 0;
            // This is separate from MaxRetries and is not affected by UseDefaultMaxRetries.
            this.GetChangedBlocksRetries = 3;
        }

        /// <summary>
        /// Gets or sets the max number of TCP connections which can be opened at a time.
        /// </summary>
        [DataMember(Name = "maxConcurrentStreams")]
        public uint MaxConcurrentStreams { get; set; }

        /// <summary>
        /// Gets or sets the max size (in bytes) of transfer queue.
        /// </summary>
        [DataMember(Name = "maxTransferQueueDepth")]
        public uint MaxTransferQueueDepth { get; set; }

        /// <summary>
        /// Gets or sets the max number of simultaneous block write operations. The maximal parallelism for the case with local transfer server.
        /// </summary>
        [DataMember(Name = "maxConcurrentWrites")]
        public uint MaxConcurrentWrites { get; set; }

        /// <summary>
        /// Gets or sets the max number of simultaneous block write operations. The maximal parallelism for the case with in-cloud agent transfer.
        /// </summary>
        [DataMember(Name = "maxConcurrentDirectToTargetWrites")]
        public uint MaxConcurrentDirectToTargetWrites { get; set; }

        /// <summary>
        /// Gets or sets the max size of transfer segment.
        /// </summary>
        [DataMember(Name = "maxSegmentSize")]
        public ulong MaxSegmentSize { get; set; }

        /// <summary>
        /// Gets or sets the task priority.
        /// </summary>
        [DataMember(Name = "priority")]
        public Priority Priority { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of retries after which the operation is finished with error.
        /// </summary>
        /// <remarks>
        /// Zero retries means that retries are limitless.
        /// </remarks>
        [DataMember(Name = "maxRetries")]
        public int MaxRetries { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use default protocol retries count.
        /// </summary>
        /// <remarks>
        /// If set to true, MaxRetries value is ignored.
        /// </remarks>
        [DataMember(Name = "useDefaultMaxRetries")]
        public bool UseDefaultMaxRetries { get; set; }

        /// <summary>
        /// Gets or sets, how many times to retry obtaining the changed blocks from the VSS API in case of a transient failure.
        /// </summary>
        [DataMember(Name = "getChangedBlocksRetries")]
        public uint GetChangedBlocksRetries { get; set; }

        /// <summary>
        /// Gets or sets the VSS provider ID.
        /// </summary>
        [DataMember(Name = "providerId")]
        public Guid ProviderId { get; set; }

        /// <summary>
        /// Gets or sets collection of VSS Writer IDs to be excluded from transfer operations.
        /// </summary>
        [DataMember(Name = "excludedWriterIds")]
        public System.Collections.ObjectModel.Collection<ExcludedWriter> ExcludedWriterIds { get; set; }

        /// <summary>
        /// Gets or sets port number at which transfer data server listens.
        /// </summary>
        [DataMember(Name = "transferDataReaderPort")]
        public ushort TransferDataServerPort { get; set; }

        /// <summary>
        /// Gets or sets the timeout in case of which a request to get snapshot data fails. Though this timeout should be long enough, so that snapshot data is fully obtained for any amount of time.
        /// </summary>
        [DataMember(Name = "snapshotTimeout")]
        public TimeSpan SnapshotTimeout { get; set; }

        /// <summary>
        ///  Gets or sets the timeout in case of which a request to clean stale snapshots fails.
        /// </summary>
        [DataMember(Name = "cleanSnapshotTimeout")]
        public TimeSpan CleanSnapshotTimeout { get; set; }

        /// <summary>
        /// Gets or sets the timeout of the whole transfer operation.
        /// </summary>
        [DataMember(Name = "transferTimeout")]
        public TimeSpan TransferTimeout { get; set; }

        /// <summary>
        /// Gets or sets network read timeout. If the reader, having sent the request, does not read any data in this time, the read operation fails.
        /// </summary>
        [DataMember(Name = "readTimeout")]
        public TimeSpan NetworkReadTimeout { get; set; }

        /// <summary>
        /// Gets or sets network write timeout. If the writer, having sent the request, does not read any response for this write operation in this time, the write operation fails.
        /// </summary>
        [DataMember(Name = "writeTimeout")]
        public TimeSpan NetworkWriteTimeout { get; set; }

        /// <summary>
        /// Gets or sets the initial queue size. If set, specifies the length of time within which MaxConcurrentWrites parallel transfer requests are sent to the transfer data server;
        /// otherwise the number of requests sent to the transfer data server per 1 second is unlimited. Every request allows to send up to MaxSegmentSize bytes of block data.
        /// Larger batchDuration, larger max amount of data, but longer initial data flow.
        /// </summary>
        [DataMember(Name = "initialQueuesize", EmitDefaultValue = false)]
        public uint InitialQueueSize { get; set; }

        /// <summary>
        /// Gets or sets the free volume space, which should be available after the transfer operation to continue backup operations.
        /// </summary>
        [DataMember(Name = "minVolumeFreeSpacePercents")]
        public uint MinVolumeFreeSpacePercents { get; set; }

        /// <summary>
        /// Gets or sets the maximum percents of volume space that is acceptable to use for storing
        /// change logs.
        /// </summary>
        [DataMember(Name = "maxChangeLogsSizePercents")]
        public uint MaxChangeLogsSizePercents { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to perform extended transfer verification.
        /// </summary>
        [DataMember(Name = "enableVerification")]
        public bool EnableVerification { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether transfer is allowed to another agent directly (bypassing central management).
        /// </summary>
        [DataMember(Name = "enableDirectToTargetTransfer")]
        public bool EnableDirectToTargetTransfer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the exclusion settings for a specific file name or extension.
        /// </summary>
        [DataMember(Name = "excludedFilesSettings")]
        public ExcludedFilesSettings ExcludedFilesSettings { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether synthetic incremental transfers are enabled.
        /// </summary>
        [DataMember(Name = "enableSyntheticIncremental")]
        public bool EnableSyntheticIncremental{ get; set; }
    }
}
