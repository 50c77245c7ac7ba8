/*
 * Says whether a Hyper-V virtual machine is local or clustered, and is serialized under a fixed
 * contract name and namespace.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Member of this enumeration specifies the type of virtual machine.
    /// </summary>
    [Serializable]
    [DataContract(Name = "virtualMachineResourceType", Namespace = "http://ralridor.com/management/api/2010/05")]
    public enum VirtualMachineResourceType
    {
        /// <summary>
        /// EnumMember Value sets the lowercase wire strings, so C# member names can change without
        /// affecting serialized data. Display names are resource keys looked up in
        /// VirtualizationLocalization for user-facing text.
        /// </summary>
        [EnumMember(Value = "invalid")]
        [Display(Name = "HyperVVirtualMachineResourceType_Invalid", ResourceType = typeof(VirtualizationLocalization))]
        Invalid = 0,

        [EnumMember(Value = "local")]
        [Display(Name = "HyperVVirtualMachineResourceType_Local", ResourceType = typeof(VirtualizationLocalization))]
        Local = 1,

        [EnumMember(Value = "cluster")]
        [Display(Name = "HyperVVirtualMachineResourceType_Cluster", ResourceType = typeof(VirtualizationLocalization))]
        Cluster = 2
    }
}
