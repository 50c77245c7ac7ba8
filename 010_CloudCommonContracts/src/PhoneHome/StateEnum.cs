namespace Cloud.Common.Contracts.PhoneHome
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines values for the state of an operation.
    /// </summary>
    [DataContract]
    public enum StateEnum
    {
        /// <summary>
        /// Represents failure state.
        /// </summary>
        [EnumMember]
        Failure = 0,

        /// <summary>
        /// Represents success state.
        /// </summary>
        [EnumMember]
        Success = 1
    }
}
