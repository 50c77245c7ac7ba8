using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
    /// <summary>
    /// Describe agent license status.
    /// </summary>
    [DataContract]
    public enum AgentLicensingStatus
    {
        /// <summary>
        /// Status is undefined. When backup agents without license
        /// are included to group, it is for contingency only.
        /// </summary>
        [EnumMember]
        Undefined = 0,
        
        /// <summary>
        /// Agent is active.
        /// </summary>
        [EnumMember]
        Active,
        
        /// <summary>
        /// Agent is inactive.
        /// </summary>
        [EnumMember]
        Inactive,
        
        /// <summary>
        /// Agent is blocked.
        /// </summary>
        [EnumMember]
        Blocked,

        /// <summary>
        /// Agent is blocked by GarneNor.
        /// </summary>
        [EnumMember]
        BlockedByGarneNor
    }
}
