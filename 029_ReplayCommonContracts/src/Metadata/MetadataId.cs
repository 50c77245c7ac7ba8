/*
 * Data contract with a container Guid and an entry string, serialized under default member names.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract]
    public class MetadataId
    {
        [DataMember]
        public Guid ContainerId { get; set; }

        [DataMember]
        public string EntryId { get; set; }
    }
}
