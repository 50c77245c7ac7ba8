namespace Cloud.Common.Contracts.PhoneHome.ResponseData
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines values for "Action" property.
    /// </summary>
    [DataContract]
    public enum ActionEnum
    {
        /// <summary>
        /// Action is Undefined.
        /// </summary>
        [EnumMember]
        Undefined = 0,

        /// <summary>
        /// Add Action.
        /// </summary>
        [EnumMember]
        Added = 1,

        /// <summary>
        /// Update Action.
        /// </summary>
        [EnumMember]
        Updated = 2,

        /// <summary>
        /// Delete Action.
        /// </summary>
        [EnumMember]
        Deleted = 3,

        /// <summary>
        /// Activate Action.
        /// </summary>
        [EnumMember]
        Activated = 4,

        /// <summary>
        /// Deactivate Action.
        /// </summary>
        [EnumMember]
        Deactivated = 5,

        /// <summary>
        /// Blocked Action.
        /// </summary>
        [EnumMember]
        Blocked = 6,

        /// <summary>
        /// Move Action.
        /// </summary>
        [EnumMember]
        Moved = 7
    }
}
