using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
    /// <summary>
    /// Describes core license status.
    /// </summary>
    [DataContract]
    public enum CoreLicensingStatus
    {
        /// <summary>
        /// Status is undefined. When core is fake and is included to group, it is must for contingency only.
        /// </summary>
        [EnumMember]
        Undefined = 0,
        
        /// <summary>
        /// Core is active.
        /// </summary>
        [EnumMember]
        Active,
        
        /// <summary>
        /// Core is blocked.
        /// </summary>
        [EnumMember]
        Blocked,
    }
}
