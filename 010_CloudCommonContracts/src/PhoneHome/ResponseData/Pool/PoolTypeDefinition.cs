namespace Cloud.Common.Contracts.PhoneHome.ResponseData.Pool
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Available types of pools.
    /// </summary>
    [DataContract]
    public enum PoolTypeDefinition
    {
        /// <summary>
        /// Pool type is Unknown.
        /// </summary>
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// Pool type is Mixed.
        /// </summary>
        [EnumMember]
        Mixed = 1,

        /// <summary>
        /// Pool type is Virtual.
        /// </summary>
        [EnumMember]
        Virtual = 2,

        /// <summary>
        /// Pool type is Physical.
        /// </summary>
        [EnumMember]
        Physical = 3,

        /// <summary>
        /// Pool type is Capacity.
        /// </summary>
        [EnumMember]
        Capacity = 4,

        /// <summary>
        /// Pool type is VirtualMachine.
        /// </summary>
        [EnumMember]
        VirtualMachine = 5
    }
}
