/*
 * Base contract for virtual machine agent metadata, holding an application support status and a
 * free-form version string.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(
            Name = "agentMetadataVirtualMachine ",
            Namespace = ServiceCommunicationNamespaces.CoreWebApiNamespace)]
    public class AgentMetadataVirtualMachine : AgentMetadata
    {
        public AgentMetadataVirtualMachine()
        {
            // New instances never start with a null status, but deserialized instances skip this
            // constructor and get whatever the data carries.
            ApplicationSupportStatus = new ApplicationSupportStatus();
        }

        [DataMember(Name = "applicationSupportStatus", Order = 1)]
        public ApplicationSupportStatus ApplicationSupportStatus { get; set; }

        [DataMember(Name = "virtualMachineVersion")]
        public string VirtualMachineVersion { get; set; }

        public override int GetHashCode()
        {
            // Only the application support status is folded into the inherited hash, so the
            // version string does not affect it.
            var hashCode = base.GetHashCode();

            if (ApplicationSupportStatus != null)
                hashCode ^= ApplicationSupportStatus.GetHashCode();

            return hashCode;
        }
    }
}
