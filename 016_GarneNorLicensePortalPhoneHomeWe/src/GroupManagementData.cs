using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// The group management data class
    /// </summary>
    /// <remarks>
    /// The default values set here are just to support old core.
    /// </remarks>
    [DataContract]
    public class GroupManagementData
    {
        /// <summary>
        /// Gets or sets the license type string representation
        /// </summary>
        /// <remarks>
        /// This is only needed for older builds of the core that do not recognize newer license types
        /// </remarks>
        [DataMember]
        public string LicenseType { get; set; }

        /// <summary>
        /// Gets or sets the polling interval
        /// </summary>
        [DataMember]
        public int PollingInterval { get; set; }

        /// <summary>
        /// Gets or sets the grace period
        /// </summary>
        [DataMember]
        public int GracePeriod { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to disable phone home
        /// </summary>
        [DataMember]
        public bool DisablePhoneHome { get; set; }

        /// <summary>
        /// Gets or sets the total number of licenses in the group
        /// </summary>
        [DataMember]
        public int LicensePool { get; set; }

        /// <summary>
        /// Gets or sets the number of physical licenses
        /// </summary>
        [DataMember]
        public int PhysicalPool { get; set; }

        /// <summary>
        /// Gets or sets the number of virtual licenses
        /// </summary>
        [DataMember]
        public int VirtualPool { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether virtual license is enabled
        /// </summary>
        [DataMember]
        public bool IsVirtualPoolEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether physical license is enabled
        /// </summary>
        [DataMember]
        public bool IsPhysicalPoolEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether mixed agent license is enabled
        /// </summary>
        [DataMember]
        public bool IsMixedPoolEnabled { get; set; }

        /// <summary>
        /// Gets extended metadata type needed to get information.
        /// </summary>
        [IgnoreDataMember]
        public ExtendedMetadataTypes RequiredMetadataInfo
        {
            get
            {
                // This property is not serialized itself; its value travels in
                // RequiredMetadataInternal, and the cast accepts any int, including flag
                // combinations or values with no named member.
                return (ExtendedMetadataTypes)RequiredMetadataInternal;
            }

            set
            {
                // Writing here changes the serialized integer directly, so both properties always
                // show the same value.
                RequiredMetadataInternal = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets the expiration date for the entire license group
        /// </summary>
        /// <remarks>
        /// This is only used on older builds of the core, 4.x, to set the expiration for the products
        /// </remarks>
        [DataMember]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets the max core repository size
        /// </summary>
        /// <remarks>
        /// This is only used on builds of the core that are 5.7.5.6 and older.
        /// </remarks>
        [DataMember]
        public byte MaxRepoSize { get; set; }

        /// <summary>
        /// Gets or sets a required metadata info which needs to be returned by this group.
        /// </summary>
        /// <remarks>
        /// Obsolete.
        /// </remarks>
        [DataMember]
        public int RequiredMetadataInternal { get; set; }

        /// <summary>
        /// Gets or sets a value indicating a number of virtual machine based licenses in the group.
        /// </summary>
        [DataMember]
        public int VirtualMachinePool { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the virtual machine based licenses are enabled.
        /// </summary>
        [DataMember]
        public bool IsVirtualMachinePoolEnabled { get; set; }

        /// <summary>
        /// Sets default properties.
        /// </summary>
        /// <param name="ctx">
        /// The streaming context.
        /// </param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "ctx", Justification = "It`s ok here")]
        [OnDeserializing]
        private void BeforeDeserialization(StreamingContext ctx)
        {
            // OnDeserializing runs before members are read, so a sender that omits these flags
            // leaves all three pools enabled rather than false. A sender that includes them
            // overrides these values.
            IsMixedPoolEnabled = true;
            IsPhysicalPoolEnabled = true;
            IsVirtualPoolEnabled = true;
        }
    }
}
