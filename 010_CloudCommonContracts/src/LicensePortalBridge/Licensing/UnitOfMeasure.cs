/*
 * Lists measurement units with no explicit values, so Unknown is 0 and MaxVirtualStandby is 6, and
 * member order fixes every number.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Licensing
{
    [DataContract]
    public enum UnitOfMeasure
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        PhysicalServer,
        [EnumMember]
        VirtualServer,
        [EnumMember]
        MaxRepoCapacity,
        [EnumMember]
        ProtectedCapacity,
        [EnumMember]
        Server,
        [EnumMember]
        MaxVirtualStandby
    }
}
