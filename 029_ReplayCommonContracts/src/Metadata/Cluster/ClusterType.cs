/*
 * Cluster generations; numbering resumes at 5 after None, leaving 1 to 4 unnamed.
 */
namespace Replay.Common.Contracts.Metadata.Cluster
{
    public enum ClusterType
    {
        None = 0,
        Cluster2003 = 5,
        Cluster2008 = 6,
        Cluster2012 = 7,
        Cluster2012R2 = 8,
        Cluster2016 = 9,
        Cluster2019 = 10,
    }
}
