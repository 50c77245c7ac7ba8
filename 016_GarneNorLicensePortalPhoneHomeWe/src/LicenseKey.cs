using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// The license key
    /// </summary>
    [DataContract]
    public class LicenseKey
    {
        /// <summary>
        /// Gets or sets the key id used as part of the database
        /// </summary>
        [DataMember]
        public int KeyID { get; set; }

        /// <summary>
        /// Gets or sets the product type
        /// </summary>
        [DataMember]
        public ProductType ProductType { get; set; }

        /// <summary>
        /// Gets or sets the license type
        /// </summary>
        [DataMember]
        public LicenseTypeEnum LicenseType { get; set; }

        /// <summary>
        /// Gets or sets the license key type
        /// </summary>
        [DataMember]
        public LicenseKeyType LicenseKeyType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the license should not send Phone Home requests
        /// </summary>
        [DataMember]
        public bool IsPhoneHomeKey { get; set; }

        /// <summary>
        /// Gets or sets the collection of license pool sizes
        /// </summary>
        [DataMember]
        public IEnumerable<LicensePool> LicensePools { get; set; }

        /// <summary>
        /// Gets or sets the collection of constraints the license has
        /// </summary>
        [DataMember]
        public IEnumerable<LicenseConstraint> LicenseConstraints { get; set; }

        /// <summary>
        /// Gets or sets the expiration info
        /// </summary>
        [DataMember]
        public ExpirationInfo ExpirationInfo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to disable Phone Home for this license
        /// </summary>
        /// <remarks>
        /// It should be always false. Obsoleted.
        /// </remarks>
        [DataMember]
        [Obsolete("Should be always false.")]
        public bool DisabledPhoneHome { get; set; }

        /// <summary>
        /// Gets or sets the phone home grace period
        /// </summary>
        [DataMember]
        public int GracePeriod { get; set; }

        /// <summary>
        /// Gets or sets the polling interval
        /// </summary>
        [DataMember]
        public int PoolingInterval { get; set; }

        /// <summary>
        /// Gets or sets the capacity thresholds
        /// </summary>
        [DataMember]
        public CapacityThresholds CapacityThresholds { get; set; }

        /// <summary>
        /// Gets or sets the group identifier for cluster
        /// </summary>
        [DataMember]
        public Guid GroupIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the product license numbers with Service Tags
        /// </summary>
        [DataMember]
        public IEnumerable<LicenseNumberData> LicenseNumbers { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this key is defective.
        /// </summary>
        public bool IsDefective { get; set; }

        /// <summary>
        /// Gets or sets an address where license key should be sent to.
        /// </summary>
        /// <remarks>
        /// A new protocol should be created with wide range of commands for communication between
        /// phone home service and cores including notification reply.
        /// </remarks>
        [DataMember]
        public string PhoneHomeAddress { get; set; }

        /// <summary>
        /// Sets default capacity thresholds before older core builds 5.7.5.6.
        /// </summary>
        /// <param name="ctx">
        /// The streaming context.
        /// </param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "ctx", Justification = "It`s ok here")]
        [OnDeserializing]
        private void BeforeDeserialization(StreamingContext ctx)
        {
            // OnDeserializing runs before members are read, so a message without
            // CapacityThresholds keeps the defaults of 80 and 120 instead of null. A message that
            // does carry the member overwrites them.
            CapacityThresholds = CapacityThresholds.Defaults;
        }

        /// <summary>
        /// Gets or sets a value indicating a specific attributes the license key can have.
        /// </summary>
        [DataMember]
        public virtual string TIMSPackage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating usage mode of specified license key.
        /// </summary>
        [DataMember]
        public KeyUsageMode KeyUsageMode { get; set; }
    }
}
