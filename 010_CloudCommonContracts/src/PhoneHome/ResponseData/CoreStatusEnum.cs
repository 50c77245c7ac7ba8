namespace Cloud.Common.Contracts.PhoneHome.ResponseData
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines values for "Status" property.
    /// </summary>
    [DataContract]
    public enum CoreStatusEnum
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
        /// Represents blocked state.
        /// </summary>
        [EnumMember]
        Blocked = 2
    }
}
