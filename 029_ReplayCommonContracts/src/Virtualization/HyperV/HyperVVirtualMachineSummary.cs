/*
 * Flat data contract for one virtual machine as reported by a Hyper-V host; a server summary
 * carries these in HyperVVirtualMachineSummaryCollection. The strings in the attributes are the
 * wire names, with mixed casing such as Name, Id and HostName next to fullPath and ownerNode.
 * Renaming a C# property leaves the serialized form unchanged, but editing one of these strings
 * changes it.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    [DataContract(Name = "hyperVvirtualMachineSummary ", Namespace = StringLiterals.ManagementApiNamespace)]
    public class HyperVVirtualMachineSummary
    {
        [DataMember(Name = "Name")]
        public string Name { get; set; }


        [DataMember(Name = "Id")]
        public Guid Id { get; set; }

       
        [DataMember(Name = "VirtualMachineId")]
        public Guid VirtualMachineId { get; set; }


        [DataMember(Name = "fullPath")]
        public string FullPath { get; set; }

        
        [DataMember(Name = "isPoweredOn")]
        public bool IsPoweredOn { get; set; }

        
        [DataMember(Name = "isConnected")]
        public bool IsConnected { get; set; }

        
        [DataMember(Name = "size")]
        public UInt64 Size { get; set; }
            
        
        [DataMember(Name = "virtualMachineResourceType")]
        public VirtualMachineResourceType ResourceType { get; set; }
        

        [DataMember(Name = "ownerNode")]
        public string OwnerNode { get; set; }
      
       
        [DataMember(Name = "HostName")]
        public string HostName { get; set; }


        [DataMember(Name = "integrationServicesOk")]
        public bool IntegrationServicesOk { get; set; }
    }
}
