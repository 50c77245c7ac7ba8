/*
 * Obsolete payload kept for reading older stored event records; its contract name and three string
 * member names must stay as they are for those records to deserialize, while new code uses
 * DedupeCacheJobEventDetailsInfo.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.DedupeCache
{
    [DataContract(Name = "repositoryDedupeCachePersistInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    [Obsolete("This is for backward compatibility with existing database records. Use DedupeCacheJobEventDetailsInfo instead")]
    public class DedupeCacheEventDetailsInfo : EventDetailsInfo
    {
        [DataMember(Name = "coreDisplayName")]
        public string CoreDisplayName { get; set; }

        [DataMember(Name = "targetDiskName")]
        public string TargetDiskName { get; set; }

        [DataMember(Name = "requiredStorageSpace")]
        public string RequiredStorageSpace { get; set; }
    }
}
