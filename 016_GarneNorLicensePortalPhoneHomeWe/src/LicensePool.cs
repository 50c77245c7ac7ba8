using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Class for describing the sizes of different agent types
    /// </summary>
    [DataContract]
    public class LicensePool
    {
        /// <summary>
        /// Gets or sets the type of the pool
        /// </summary>
        [DataMember]
        public PoolTypeDefinition PoolType { get; set; }

        /// <summary>
        /// Gets or sets the quantity
        /// </summary>
        [DataMember]
        public int Quantity { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the pool is enabled
        /// </summary>
        [DataMember]
        public bool IsEnabled { get; set; }
    }
}
