/*
 * Holds checksum check details made of a single recovery point name. The constructor sets it, and
 * it is serialized under the contract name recoveryPointName.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Exchange
{
    [DataContract(Name = "checksumCheckEventDetails", Namespace = Namespaces.DataContracts)]
    public class ChecksumCheckEventDetailsInfo : EventDetailsInfo
    {
        public ChecksumCheckEventDetailsInfo(string recoveryPointName)
        {
            RecoveryPointName = recoveryPointName;
        }

        [DataMember(Name = "recoveryPointName")]
        public string RecoveryPointName { get; set; }
    }
}
