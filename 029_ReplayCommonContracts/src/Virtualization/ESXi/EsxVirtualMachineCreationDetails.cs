/*
 * Options for creating a virtual machine, carried in EsxVirtualMachineLocation.CreationDetails.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using Replay.Common.Contracts;
    using System.Runtime.Serialization;

    [DataContract(Name = "esxVirtualMachineCreationDetails ", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxVirtualMachineCreationDetails
    {
        /// <summary>
        /// These defaults apply only to objects built in code. The DataContractSerializer skips
        /// constructors, so a deserialized object that lacks one of these members gets false,
        /// including the two that default to true here.
        /// </summary>
        public EsxVirtualMachineCreationDetails()
        {
            UseVirtualMachineConfigurationFiles = false;
            GenerateNewMacAddressAndUuid = true;
            RemoveRapidRecoveryKeys = true;
        }

        [DataMember(Name = "useVirtualMachineConfigurationFiles")]
        public bool UseVirtualMachineConfigurationFiles { get; set; }

        [DataMember(Name = "generateNewMacAddressAndUuid")]
        public bool GenerateNewMacAddressAndUuid { get; set; }

        [DataMember(Name = "removeRapidRecoveryKeys")]
        public bool RemoveRapidRecoveryKeys { get; set; }
    }
}
