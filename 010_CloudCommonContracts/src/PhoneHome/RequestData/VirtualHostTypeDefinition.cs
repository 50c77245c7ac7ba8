namespace Cloud.Common.Contracts.PhoneHome.RequestData
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Available virtual host types.
    /// </summary>
    [DataContract]
    public enum VirtualHostTypeDefinition
    {
        /// <summary>
        /// Type is Undefined.
        /// </summary>
        [EnumMember]
        Undefined = 0,

        /// <summary>
        /// Type is XenServer.
        /// </summary>
        [EnumMember]
        XenServer = 1,

        /// <summary>
        /// Type is VMWare.
        /// </summary>
        [EnumMember]
        VMWare = 2,

        /// <summary>
        /// Type is HyperV.
        /// </summary>
        [EnumMember]
        HyperV = 3,

        /// <summary>
        /// Type is EC2.
        /// </summary>
        [EnumMember]
        EC2 = 4,

        /// <summary>
        /// Type is VirtualBox.
        /// </summary>
        [EnumMember]
        VirtualBox = 5
    }
}
