/*
 * Single-flag contract stating whether a volume is enabled.
 */
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    [DataContract(Name = "volumeEnablement", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumeEnablement
    {
        [DataMember(Name = "enabled")]
        public bool Enabled { get; set; }
    }
}
