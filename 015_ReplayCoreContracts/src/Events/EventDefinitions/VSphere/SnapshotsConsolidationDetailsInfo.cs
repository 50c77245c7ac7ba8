/*
 * Adds a reason to the inherited transport mode and disk fields; unlike the R3 details, a null
 * reason is still serialized.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.VSphere
{
    using System.Runtime.Serialization;

    [DataContract(Name = "SnapshotsConsolidationDetailsInfo", Namespace = EventConsts.NameSpace)]
    public class SnapshotsConsolidationDetailsInfo : VSphereEventDetailsInfo
    {
        [DataMember(Name = "reason")]
        public string Reason { get; set; }
    }
}
