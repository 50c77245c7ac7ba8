/*
 * Totals for one snapshot write session: data stores involved, bytes and records read, written and
 * deduplicated, dedupe cache hits, misses and collisions, the per-data-store record range,
 * reference count log traffic, and nested storage call totals. Every zero value is omitted when
 * serialized and reads back as zero.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Storage
{
    using System.Runtime.Serialization;

    [DataContract(Name = "SnapshotWriteSessionStatistics", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class SnapshotWriteSessionStatistics
    {
        [DataMember(EmitDefaultValue = false)]
        public ulong DataStoresInvolved { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong BytesRead { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong BytesWritten { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong RecordsWritten { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong BytesDeduped { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong RecordsDeduped { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong DedupeCacheHits { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong DedupeCacheMisses { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong DedupeCacheCollisions { get; set; }

        /// <summary>
        /// MinRecordsPerDataStore and MaxRecordsPerDataStore are independent values; nothing here
        /// checks that the minimum does not exceed the maximum.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public ulong MinRecordsPerDataStore { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong MaxRecordsPerDataStore { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong RefCountLogsWrittenBytes { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong RefCountLogsReadBytes { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public AzureCallsStatistics AzureCallsStatistics { get; set; }
    }
}
