/*
 * A data-contract power state with camelCase wire names. After Undefined at zero, the values count
 * up implicitly, so Running is 1 and Suspended is 5, and inserting a member would renumber every
 * member after it.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization
{
    [Serializable]
    [DataContract(Namespace = "http://ralridor.example/management/api/2010/05", Name = "virtualMachineMode")]
    public enum VirtualMachinePowerState
    {
        [EnumMember(Value = "undefined")]
        Undefined = 0,
        [EnumMember(Value = "running")]
        Running,
        [EnumMember(Value = "paused")]
        Paused,
        [EnumMember(Value = "saved")]
        Saved,
        [EnumMember(Value = "poweredOff")]
        PoweredOff,
        [EnumMember(Value = "suspended")]
        Suspended
    }
}
