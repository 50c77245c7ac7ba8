/*
 * Adds a virtual switch name to the generic WMI setting record; the base type's KnownType entry
 * lets this subtype be sent wherever the base is declared.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    [DataContract(Name = "hyperVEthernetPortSettingData", Namespace = StringLiterals.ManagementApiNamespace)]
    public class HyperVEthernetPortSettingData : HyperVVirtualMachineWmiSetting
    {
        [DataMember(Name = "switchName", Order = StringLiterals.RankOne)]
        public String SwitchName { get; set; }
    }
}
