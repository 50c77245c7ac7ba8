/*
 * Carries a single PriorityChangeType value as a management API data contract, serialized as
 * changeXferPriority with the member priorityChange.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Transfer
{
    [DataContract(Name = "changeXferPriority", Namespace = CoreContracts.ManagementApiNamespace)]
    public class ChangeTransferPriorityRequest
    {
        /// <summary>
        /// Change transfer priority
        /// </summary>
        [DataMember(Name = "priorityChange")]
        public PriorityChangeType PriorityChange { get; set; }
    }
}
