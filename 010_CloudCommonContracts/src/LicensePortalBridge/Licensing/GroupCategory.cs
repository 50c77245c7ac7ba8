/*
 * Classifies a group as root, client or location, with Undefined at 0 for an unset value.
 * AddSubgroupCategory and ChangeSubgroupCategory take this type.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Licensing
{
    [DataContract]
    public enum GroupCategory
    {
        [EnumMember]
        Undefined  = 0,

        [EnumMember]
        Root = 1,

        [EnumMember]
        Client = 2,

        [EnumMember]
        Location = 3
    }
}
