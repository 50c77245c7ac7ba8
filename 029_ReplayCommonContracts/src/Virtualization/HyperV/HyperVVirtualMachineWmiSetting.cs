/*
 * Holds one WMI setting of a Hyper-V VM as a type tag plus serialized object text, and an ordered
 * list of such settings.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    /// <summary>
    /// KnownType lets the serializer accept HyperVEthernetPortSettingData wherever this base type
    /// is declared, including as an item of the collection below.
    /// </summary>
    [KnownType(typeof(HyperVEthernetPortSettingData))]
    [DataContract(Name = "hyperVVirtualMachineWmiSetting", Namespace = StringLiterals.ManagementApiNamespace)]
    public class HyperVVirtualMachineWmiSetting
    {
        /// <summary>
        /// The Order ranks fix the element order on the wire: the type tag comes before the object
        /// text.
        /// </summary>
        [DataMember(Name = "settingDataType", Order = StringLiterals.RankOne)]
        public SettingDataType SettingDataType { get; set; }
       
        [DataMember(Name = "objectText", Order = StringLiterals.RankTwo)]
        public String ObjectText { get; set; }
    }

    [Serializable]
    [CollectionDataContract(Name = "hyperVVirtualMachineWmiSettings", ItemName = "hyperVVirtualMachineWmiSetting", Namespace = StringLiterals.ManagementApiNamespace)]
    public class HyperVVirtualMachineWmiSettingCollection : System.Collections.ObjectModel.Collection<HyperVVirtualMachineWmiSetting>
    {
        /// <summary>
        /// The metadata name
        /// </summary>
        public const String MetadataName = "HyperVVirtualMachineWmiSettingCollection";
    }
}
