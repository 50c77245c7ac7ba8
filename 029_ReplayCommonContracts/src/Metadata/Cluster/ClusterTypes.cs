/*
 * Bit flags for cluster kinds; bits 0, 4, 7, 11 and 13 carry no member.
 */
using System;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [Flags]
    public enum ClusterTypes
    {
        None = 0,
        /// <summary>
        /// Failover2008 | SQL is 4 | 64 = 68, so a test for one needs &amp; rather than ==.
        /// </summary>
        Failover2003 = 1 << 1,
        Failover2008 = 1 << 2,
        Failover2012 = 1 << 3,
        Exchange = 1 << 5,
        SQL = 1 << 6,
        CCR = 1 << 8,
        SCC = 1 << 9,
        DAG = 1 << 10, //Exchange 2010
        CSV = 1 << 12, // Hyper-V
        SqlAG = 1 << 14  //https://docs.microsoft.com/en-us/sql/database-engine/availability-groups/windows/active-secondaries-readable-secondary-replicas-always-on-availability-groups
    }
}
