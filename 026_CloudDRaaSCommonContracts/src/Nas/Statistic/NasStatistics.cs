using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Nas.Statistic
{
    /// <summary>
    /// Statistics of the NAS of a storage service.
    /// </summary>
    [DataContract]
    public class NasStatistics
    {
    }
}
