namespace Cloud.Common.Contracts.PhoneHome.RequestData.Core
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The kind of the core feature.
    /// </summary>
    [DataContract]
    public enum CoreFeature
    {
        /// <summary>
        /// The feature is not defined.
        /// </summary>
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// The feature is none.
        /// </summary>
        [EnumMember]
        None = 1,

        /// <summary>
        /// The feature is Javelin.
        /// </summary>
        [EnumMember]
        Javelin = 2,

        /// <summary>
        /// Should not be used. Only for backward compatibility.
        /// </summary>
        [EnumMember]
        Invalid_OnlyForBackwardCompatibility = 3,

        /// <summary>
        /// The feature is Lance.
        /// </summary>
        [EnumMember]
        Lance = 4,

        /// <summary>
        /// Combination of features Lance and Javelin.
        /// </summary>
        [EnumMember]
        Brimstone = 5
    }
}
