using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Nas.RedisMigration
{
    /// <summary>
    /// Work item that moves dedupe cache entries between cache nodes.
    /// </summary>
    [DataContract]
    public class MigrateRedisWork
    {
    }
}
