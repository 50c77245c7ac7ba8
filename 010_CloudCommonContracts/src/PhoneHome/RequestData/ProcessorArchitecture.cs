namespace Cloud.Common.Contracts.PhoneHome.RequestData
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The architecture of processor.
    /// </summary>
    [DataContract]
    public enum ProcessorArchitecture
    {
        /// <summary>
        /// Architecture is unknown.
        /// </summary>
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// i386 architecture.
        /// </summary>
        [EnumMember]
        [System.ComponentModel.DataAnnotations.Display(Name = "I386")]
        i386 = 1,
        
        /// <summary>
        /// AMD64 architecture.
        /// </summary>
        [EnumMember]
        [System.ComponentModel.DataAnnotations.Display(Name = "AMD64")]
        amd64 = 2
    }
}
