/*
 * Carries a single success flag for a snapshot delete request, which is false unless set.
 */
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    [DataContract(Name = "deleteSnapshotRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DeleteSnapshotRequest
    {
        [DataMember(Name = "success")]
        public bool Success { get; set; }
    }
}
