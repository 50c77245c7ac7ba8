using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Represents a DTO class that is a source of statistics for monitoring license key
    /// pools usage.
    /// </summary>
    [DataContract]
    public class PoolStatisticsDto
    {
        /// <summary>
        /// Gets or sets the pool ID.
        /// </summary>
        public int PoolId { get; set; }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        [DataMember]
        public int Size { get; set; }

        /// <summary>
        /// Gets or sets the type of the pool. Its needs to recognize with what license key
        /// this pool is associated with.
        /// </summary>
        [DataMember]
        public PoolTypeDefinition PoolType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the pool is enabled.
        /// </summary>
        [DataMember]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the pool has unlimited capacity.
        /// </summary>
        /// <remarks>
        /// Needs to be obsolete in future version, cause when both limited and unlimited capcity
        /// available, users can make an error when specified size of zero or unlimited pool
        /// provides much priority than available capacity of limited pool.
        /// </remarks>
        [DataMember]
        public bool IsUnlimited { get; set; }

        /// <summary>
        /// Gets or sets used amount.
        /// </summary>
        [DataMember]
        public double Consumed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating amount is available for user.
        /// </summary>
        [DataMember]
        public double Available { get; set; }

        /// <summary>
        /// Gets or sets the percent of usage.
        /// </summary>
        [DataMember]
        public double ConsumedPercent { get; set; }

        /// <summary>
        /// Gets or sets the used number of agents to be protected.
        /// </summary>
        [DataMember]
        public double Used { get; set; }

        /// <summary>
        /// Gets or sets the number of agents that are temporarily blocked.
        /// </summary>
        [DataMember]
        public int Reserved { get; set; }
    }
}
