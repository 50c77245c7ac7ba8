namespace Replay.Common.Contracts.Metadata.Exchange
{
    /// <summary>
    /// Bit values in ClusterTypes differ from these numbers; convert explicitly.
    /// </summary>
    public enum ExchangeClusterType
    {
        None = 0,

        /// <summary>
        ///     Cluster Continuous Replication (Exchange 2003 or 2007)
        /// </summary>
        CCR= 1,

        /// <summary>
        ///     Single Copy Cluster (Exchange 2007)
        /// </summary>
        SCC = 2,

        /// <summary>
        ///     Database AvailabilityGroup (Exchange 2010)
        /// </summary>
        DAG = 3
    }
}
