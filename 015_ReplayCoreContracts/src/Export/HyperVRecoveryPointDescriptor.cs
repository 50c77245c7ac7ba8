/*
 * A data contract that pairs a recovery point id string with the Hyper-V credentials sent
 * alongside it.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.HyperV;

namespace Replay.Core.Contracts.Export
{
    [DataContract(Name = "hyperVRecoveryPointDescriptor", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class HyperVRecoveryPointDescriptor
    {
        [DataMember(Name = "recoveryPointId")]
        public string RecoveryPointId { get; set; }
        [DataMember(Name = "credentials")]
        public HyperVCredential Credentials { get; set; }
    }
}
