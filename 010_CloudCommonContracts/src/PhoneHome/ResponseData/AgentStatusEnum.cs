namespace Cloud.Common.Contracts.PhoneHome.ResponseData
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines values for "Status" property.
    /// </summary>
    [DataContract]
    public enum AgentStatusEnum
    {
        /// <summary>
        /// Undefined value.
        /// </summary>
        [EnumMember]
        Undefined = 0,

        /// <summary>
        /// Represents active state.
        /// </summary>
        [EnumMember]
        Active = 1,

        /// <summary>
        /// Represents inactive state.
        /// </summary>
        [EnumMember]
        Inactive = 2,

        /// <summary>
        /// Represents blocked state.
        /// </summary>
        [EnumMember]
        Blocked = 3,

        /// <summary>
        /// Represents blocked by GarneNor state.
        /// </summary>
        [EnumMember]
        BlockedByGarneNor = 4
    }
}
