/*
 * Holds an upper and a lower archive log sequence number as signed 64-bit values; by Order, the
 * upper bound is serialized first.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle
{
    [DataContract(Name = "archiveLogSequenceBounds", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ArchiveLogSequenceBounds
    {
        [DataMember(Name = "upperSequenceBound", Order = 1)]
        public long UpperSequenceBound { get; set; }

        [DataMember(Name = "lowerSequenceBound", Order = 2)]
        public long LowerSequenceBound { get; set; }
    }
}
