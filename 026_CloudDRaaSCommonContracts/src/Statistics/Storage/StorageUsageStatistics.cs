/*
 * Storage usage figures in bytes, including deduplication and compression savings, plus the two
 * matching ratios as doubles.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Storage
{
    using System.Runtime.Serialization;

    [DataContract(Name = "StorageUsageStatistics", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class StorageUsageStatistics
    {
        [DataMember(EmitDefaultValue = false)]
        public ulong StorageUsageInBytes { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong DataReadInBytes { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong DeduplicationSavingsInBytes { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong CompressionSavingsInBytes { get; set; }

        /// <summary>
        /// The ratios are stored, not computed from the byte fields, so nothing here ties them
        /// together; a ratio of 0.0 is omitted when serialized.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double DeduplicationRatio { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public double CompressionRatio { get; set; }
    }
}
