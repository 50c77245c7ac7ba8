using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Nas.Statistic
{
    /// <summary>
    /// Statistics of one NAS write session.
    /// </summary>
    [DataContract]
    public class NasSessionStats
    {
    }
}
