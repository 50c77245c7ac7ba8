namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The disk geometry.
    /// </summary>
    [DataContract(Name = "DiskGeometry", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DiskGeometry
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the cylinders.
        /// </summary>
        [DataMember(Name = "Cylinders")]
        public uint Cylinders { get; set; }

        /// <summary>
        /// Gets or sets the heads.
        /// </summary>
        [DataMember(Name = "Heads")]
        public uint Heads { get; set; }

        /// <summary>
        /// Gets or sets the sectors.
        /// </summary>
        [DataMember(Name = "Sectors")]
        public uint Sectors { get; set; }

        /// <summary>
        /// Gets the native disk geometry.
        /// </summary>
        public Common.VddkApi.Contracts.NativeTypes.DiskGeometry NativeDiskGeometry
        {
            get
            {
                // This is a plain field-by-field copy with no validation. Zero cylinders, heads or
                // sectors pass through unchanged.
                return new Common.VddkApi.Contracts.NativeTypes.DiskGeometry
                {
                    Cylinders = Cylinders,
                    Heads = Heads,
                    Sectors = Sectors
                };
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DiskGeometry()
        {
        }

        /// <summary>
        /// Construct <see cref="DiskGeometry"/> by vddk NativeTypes <see cref="Common.VddkApi.Contracts.NativeTypes.DiskGeometry"/>.
        /// </summary>
        /// <param name="diskGeometry">The native disk geometry.</param>
        public DiskGeometry(Common.VddkApi.Contracts.NativeTypes.DiskGeometry diskGeometry)
        {
            // The native geometry is copied by value into the serializable form, so later changes
            // on either side do not affect the other.
            Cylinders = diskGeometry.Cylinders;
            Heads = diskGeometry.Heads;
            Sectors = diskGeometry.Sectors;
        }

        #endregion
    }
}
