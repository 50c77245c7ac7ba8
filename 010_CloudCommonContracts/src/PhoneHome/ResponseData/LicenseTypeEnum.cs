namespace Cloud.Common.Contracts.PhoneHome.ResponseData
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines values for "LicenseType" property.
    /// </summary>
    [DataContract]
    public enum LicenseTypeEnum
    {
        /// <summary>
        /// Undefined value.
        /// </summary>
        [EnumMember]
        Undefined = 0,

        /// <summary>
        /// Represents subscription license type.
        /// </summary>
        [EnumMember]
        Subscription = 1,

        /// <summary>
        /// Represents enterprise license type.
        /// </summary>
        [EnumMember]
        Enterprise = 2,

        /// <summary>
        /// Represents trial license type.
        /// </summary>
        [EnumMember]
        Trial = 3
    }
}
