/*
 * Chooses how agents are treated when cores or machines are unblocked. Values are implicit, so
 * KeepAgentsBlocked is 0 and is what a default argument means.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
    [DataContract]
    public enum UnblockActionDefinition
    {
        [EnumMember]
        KeepAgentsBlocked,

        [EnumMember]
        UnblockAndDeactivate,

        [EnumMember]
        UnblockAndActivate,

        [EnumMember]
        UnblockAndDowngrade,
    }
}
