/*
 * Data contract for one segment of a logical volume: its extent range and segment type, plus
 * type-specific fields such as stripes, mirrors, RAID1 entries, pool names and cache settings.
 * Member names and Order values fix the serialized layout, so renaming or reordering them changes
 * the wire format.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Lvm
{
    [DataContract(Name = "logicalVolumeSegment", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class LogicalVolumeSegment
    {
        /// <summary>
        /// Gives new instances empty strings and collections instead of nulls;
        /// DataContractSerializer does not run constructors, so a deserialized segment keeps null
        /// or zero for any member missing from the payload.
        /// </summary>
        public LogicalVolumeSegment()
        {
            Number = default;
            StartExtent = default;
            ExtentCount = default;
            MirrorLog = string.Empty;
            RegionSize = default;
            StripeSize = default;
            Type = LogicalVolumeSegmentType.None;
            Stripes = new Collection<LogicalVolumeSegmentStripe>();
            Mirrors = new Collection<LogicalVolumeSegmentMirror>();
            Raids1 = new Collection<LogicalVolumeSegmentRaid1>();
            Metadata = string.Empty;
            Pool = string.Empty;
            ThinPool = string.Empty;
            Data = string.Empty;
            CachePool = string.Empty;
            Origin = string.Empty;
            ChunkSize = default;
            // This is the only non-zero numeric default: MetadataFormat starts at 1, while every
            // other number starts at 0.
            MetadataFormat = 1;
            CacheMode = string.Empty;
            Policy = string.Empty;
        }

        /// <summary>
        /// The serialized name is "name" even though the property is the numeric Number, and
        /// existing payloads depend on it.
        /// </summary>
        [DataMember(Name = "name", Order = 1)]
        public uint Number { get; set; }

        [DataMember(Name = "startExtent", Order = 2)]
        public ulong StartExtent { get; set; }

        [DataMember(Name = "extentCount", Order = 3)]
        public ulong ExtentCount { get; set; }

        [DataMember(Name = "mirrorLog", Order = 4)]
        public string MirrorLog { get; set; }

        [DataMember(Name = "regionSize", Order = 5)]
        public ulong RegionSize { get; set; }

        [DataMember(Name = "stripeSize", Order = 6)]
        public uint StripeSize { get; set; }

        [DataMember(Name = "type", Order = 7)]
        public LogicalVolumeSegmentType Type { get; set; }

        /// <summary>
        /// Private setters make callers add to these collections rather than replace them, while
        /// the serializer can still assign them during deserialization.
        /// </summary>
        [DataMember(Name = "stripes", Order = 8)]
        public Collection<LogicalVolumeSegmentStripe> Stripes
        {
            get;
            private set;
        }

        [DataMember(Name = "mirrors", Order = 9)]
        public Collection<LogicalVolumeSegmentMirror> Mirrors
        {
            get;
            private set;
        }

        [DataMember(Name = "raids1", Order = 10)]
        public Collection<LogicalVolumeSegmentRaid1> Raids1
        {
            get;
            private set;
        }

        [DataMember(Name = "metadata", Order = 11)]
        public string Metadata { get; set; }

        [DataMember(Name = "pool", Order = 12)]
        public string Pool { get; set; }

        [DataMember(Name = "thinPool", Order = 13)]
        public string ThinPool { get; set; }

        [DataMember(Name = "data", Order = 14)]
        public string Data { get; set; }

        [DataMember(Name = "cachePool", Order = 15)]
        public string CachePool { get; set; }

        [DataMember(Name = "origin", Order = 16)]
        public string Origin { get; set; }

        [DataMember(Name = "chunkSize", Order = 17)]
        public uint ChunkSize { get; set; }

        [DataMember(Name = "metadataFormat", Order = 18)]
        public uint MetadataFormat { get; set; }

        [DataMember(Name = "cacheMode", Order = 19)]
        public string CacheMode { get; set; }

        [DataMember(Name = "policy", Order = 20)]
        public string Policy { get; set; }
    }
}
