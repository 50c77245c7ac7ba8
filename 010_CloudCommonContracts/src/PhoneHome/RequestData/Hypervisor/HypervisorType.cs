namespace Cloud.Common.Contracts.PhoneHome.RequestData.Hypervisor
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The type of hypervisor.
    /// </summary>
    [DataContract]
    public enum HypervisorType
    {
        /// <summary>
        /// The hypervisor type is undefined.
        /// </summary>
        [EnumMember]
        Undefined = 0,

        /// <summary>
        /// The hypervisor type is Hyper-V server.
        /// </summary>
        [EnumMember]
        HyperVServer = 1,

        /// <summary>
        /// The hypervisor type is Hyper-V cluster.
        /// </summary>
        [EnumMember]
        HyperVCluster = 2,

        /// <summary>
        /// The hypervisor type is Esx server.
        /// </summary>
        [EnumMember]
        EsxServer = 3,

        /// <summary>
        /// The hypervisor type is cluster.
        /// </summary>
        [EnumMember]
        Cluster = 4
    }
}
