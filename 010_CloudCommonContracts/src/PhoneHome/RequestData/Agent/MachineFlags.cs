namespace Cloud.Common.Contracts.PhoneHome.RequestData.Agent
{
    using System;

    #pragma warning disable SA1649 // File name should match first type name

    /// <summary>
    /// Content types of a resource stream.
    /// </summary>
    [Flags]
    public enum MachineFlags : long
    {
        /// <summary>
        ///  The none flag.
        /// </summary>
        None = 0,

        /// <summary>
        ///  The agent flag.
        /// </summary>
        Agent = 1 << 0,

        /// <summary>
        ///  The cluster flag.
        /// </summary>
        Cluster = 1 << 1,

        /// <summary>
        ///  The cluster node flag.
        /// </summary>
        ClusterNode = 1 << 2,

        /// <summary>
        /// The esx server flag.
        /// </summary>
        EsxServer = 1 << 3,

        /// <summary>
        /// The esx virtual machine flag.
        /// </summary>
        EsxVirtualMachine = 1 << 4,

        /// <summary>
        /// The hyper v server flag.
        /// </summary>
        HyperVServer = 1 << 5,

        /// <summary>
        /// The hyper v virtual machine flag.
        /// </summary>
        HyperVVirtualMachine = 1 << 6,

        /// <summary>
        /// The smb server flag.
        /// </summary>
        SmbServer = 1 << 7,
    }
}
