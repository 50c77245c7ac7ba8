using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Used on core to evaluate the pool usage to return a pool health.
    /// </summary>
    [DataContract]
    public class CapacityThresholds
    {
        /// <summary>
        /// The soft and hard limits are only combined in Defaults; nothing here checks that
        /// SoftLimit stays below HardLimit, so callers must keep that order themselves.
        /// </summary>
        private const int DefaultSoftLimit = 80;
        private const int DefaultHardLimit = 120;

        /// <summary>
        /// Initializes a new instance of the <see cref="CapacityThresholds"/> class.
        /// </summary>
        public CapacityThresholds()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CapacityThresholds"/> class.
        /// </summary>
        /// <param name="softLimit">
        /// The soft limit.
        /// </param>
        /// <param name="hardLimit">
        /// The hard limit.
        /// </param>
        public CapacityThresholds(int softLimit, int hardLimit)
        {
            // Values are stored as given with no range check, so zero, negative or swapped limits
            // pass through unchanged.
            SoftLimit = softLimit;
            HardLimit = hardLimit;
        }

        /// <summary>
        /// Gets or sets soft limit value.
        /// </summary>
        [DataMember]
        public int SoftLimit { get; set; }

        /// <summary>
        /// Gets or sets hard limit value.
        /// </summary>
        [DataMember]
        public int HardLimit { get; set; }

        /// <summary>
        /// Gets the default values.
        /// </summary>
        public static CapacityThresholds Defaults
        {
            get
            {
                // A new instance is built on every read, so a caller that changes the returned
                // thresholds never alters the defaults other keys receive.
                return new CapacityThresholds
                       {
                           SoftLimit = DefaultSoftLimit,
                           HardLimit = DefaultHardLimit
                       };
            }
        }
    }
}
