namespace Cloud.Common.Contracts.PhoneHome.ResponseData
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Licence settings sent back to a core with each heartbeat reply.
    /// </summary>
    [DataContract]
    public class GroupManagementData
    {
        /// <summary>
        /// The license type: "Trial", "Nfr", "Msp", "Perpetual"
        /// </summary>
        [DataMember]
        public string LicenseType { get; set; }

        /// <summary>
        /// Returns the polling interval, it is the period to wait between phone homes.
        /// </summary>
        /// <returns>The polling interval, in seconds.</returns>
        [DataMember]
        public int PollingInterval { get; set; }

        /// <summary>
        /// The grace period in days
        /// </summary>
        [DataMember]
        public int GracePeriod { get; set; }

        [DataMember]
        public bool DisablePhoneHome { get; set; }

        [DataMember]
        public int LicensePool { get; set; }

        [DataMember]
        public int PhysicalPool { get; set; }

        [DataMember]
        public int VirtualPool { get; set; }

        /// <summary>
        /// Only Virtual Pool Is Enabled
        /// </summary>
        [DataMember]
        public bool IsVirtualPoolEnabled { get; set; }

        /// <summary>
        /// Only Physical Pool Is Enabled
        /// </summary>
        [DataMember]
        public bool IsPhysicalPoolEnabled { get; set; }

        /// <summary>
        /// All Pool's Are Enabled
        /// </summary>
        [DataMember]
        public bool IsMixedPoolEnabled { get; set; }

        /// <summary>
        /// Grand date
        /// </summary>
        [DataMember]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Max repository size
        /// </summary>
        [DataMember]
        public byte MaxRepoSize { get; set; }

        /// <summary>
        /// Ignored by the serializer so the member is not sent twice under two names.
        /// </summary>
        [IgnoreDataMember]
        public ExtendedMetadataTypes RequiredMetadataInfo
        {
            get
            {
                // No range check is made, so an integer the enum does not define passes through
                // unchanged.
                return (ExtendedMetadataTypes)RequiredMetadataInternal;
            }

            set
            {
                RequiredMetadataInternal = (int)value;
            }
        }

        /// <summary>
        /// This integer is what goes on the wire; RequiredMetadataInfo is only a typed view over it
        /// and is not serialized itself.
        /// </summary>
        [DataMember]
        public int RequiredMetadataInternal { get; set; }

        /// <summary>
        /// DataContractSerializer does not run constructors, so this hook is where defaults get
        /// set; members absent from an older payload keep these values.
        /// </summary>
        [OnDeserializing]
        private void BeforeDeserialization(StreamingContext ctx) //// new in V2
        {
            // be default all propperties are 'false' but  it should be default 'true'
            IsMixedPoolEnabled = true;
            // Without these lines, a message from a sender that omits the pool flags would read
            // every pool as disabled.
            IsPhysicalPoolEnabled = true;
            IsVirtualPoolEnabled = true;
        }
    }
}
