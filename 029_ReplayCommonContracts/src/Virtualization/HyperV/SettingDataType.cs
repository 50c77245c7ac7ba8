/*
 * Names which kind of Hyper-V setting-data object a value refers to, with each member named after
 * one of the Msvm_ WMI setting-data classes and Unknown as the zero default. The DataContract
 * attribute fixes the contract name and namespace used when these values are serialized, so
 * changing either alters what peers receive.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    [DataContract(Name = "settingDataType", Namespace = "http://ralridor.com/management/api/2010/05")]
    public enum SettingDataType
    {
        /// <summary>
        /// None of these EnumMember attributes sets a Value, so each member's own name is its
        /// serialized form, and renaming a member changes the wire value.
        /// </summary>
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Msvm_VirtualSystemSettingData = 1,
        [EnumMember]
        Msvm_MemorySettingData = 2,
        [EnumMember]
        Msvm_ProcessorSettingData = 3,
        [EnumMember]
        Msvm_SyntheticEthernetPortSettingData = 4,
        [EnumMember]
        Msvm_GuestServiceInterfaceComponentSettingData = 5,
        [EnumMember]
        Msvm_HeartbeatComponentSettingData = 6,
        [EnumMember]
        Msvm_KvpExchangeComponentSettingData = 7,
        [EnumMember]
        Msvm_RdvComponentSettingData = 8,
        [EnumMember]
        Msvm_ShutdownComponentSettingData = 9,
        [EnumMember]
        Msvm_SystemComponentSettingData = 10,
        [EnumMember]
        Msvm_TimeSyncComponentSettingData = 11,
        [EnumMember]
        Msvm_VssComponentSettingData = 12,
        [EnumMember]
        Msvm_SecuritySettingData = 13
    }
}
