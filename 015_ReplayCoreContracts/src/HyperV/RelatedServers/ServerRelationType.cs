namespace Replay.Core.Contracts.HyperV.RelatedServers
{
    /// <summary>
    /// Describes related server type to query.
    /// </summary>
    public enum ServerRelationType
    {
        /// <summary>
        /// Undefined server relation type.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// SMB server relation type.
        /// </summary>
        SmbServer = 1,

        /// <summary>
        /// Cluster server relation type.
        /// </summary>
        Cluster = 2
    }
}
