/*
 * Serializable settings made of two integers and compared by value: two instances are equal when
 * both integers match.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup.Configuration
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract(Name = "RollupServiceConfiguration", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class RollupServiceConfiguration
    {
        [DataMember]
        public int MaxConcurrentRollupJobsPerService { get; set; }

        [DataMember]
        public int CheckRollupJobsPeriodMin { get; set; }

        public override bool Equals(object obj)
        {
            var configuration = obj as RollupServiceConfiguration;
            // A null argument or one of another type gives false before the typed overload runs,
            // so from here that overload never receives null.
            return configuration != null && this.Equals(configuration);
        }

        public bool Equals(RollupServiceConfiguration other)
        {
            return this.MaxConcurrentRollupJobsPerService == other.MaxConcurrentRollupJobsPerService &&
                   this.CheckRollupJobsPeriodMin == other.CheckRollupJobsPeriodMin;
        }

        public override int GetHashCode()
        {
            // XOR keeps the hash consistent with Equals; for example the pairs (2, 3) and (3, 2)
            // both hash to 1, which is allowed because Equals still tells them apart.
            return this.MaxConcurrentRollupJobsPerService.GetHashCode() ^
                   this.CheckRollupJobsPeriodMin.GetHashCode();
        }
    }
}
