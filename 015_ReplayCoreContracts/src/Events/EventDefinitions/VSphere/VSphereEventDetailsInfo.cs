/*
 * Base details for vSphere events, holding a transport mode and a disk as plain settable strings;
 * SnapshotsConsolidationDetailsInfo extends it.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.VSphere
{
    [DataContract(Name = "vsphereDetailsInfo", Namespace = EventConsts.NameSpace)]
    public class VSphereEventDetailsInfo : EventDetailsInfo
    {
        [DataMember(Name = "transportMode")]
        public string TransportMode { get; set; }
        [DataMember(Name = "disk")]
        public string Disk { get; set; }
    }
}
