/*
 * Data contract for one pool's statistics, returned in HeartBeatCoreResultData.PoolStatistics:
 * size, type, enabled flag and usage figures.
 */
namespace Cloud.Common.Contracts.PhoneHome.ResponseData.Pool
{
    using System.Runtime.Serialization;

    [DataContract]
    public class PoolStatisticsDto
    {
        /// <summary>
        /// Size and Reserved are integers while the usage figures are doubles, so fractional values
        /// survive only in the doubles.
        /// </summary>
        [DataMember]
        public int Size { get; set; }

        [DataMember]
        public PoolTypeDefinition PoolType { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public double Consumed { get; set; }

        [DataMember]
        public double Available { get; set; }

        [DataMember]
        public double ConsumedPercent { get; set; }

        [DataMember]
        public double Used { get; set; }

        [DataMember]
        public int Reserved { get; set; }
    }
}
