namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System.Runtime.Serialization;

    using Replay.Common.VddkApi.Contracts.NativeTypes;

    /// <summary>
    /// The extended create parameters. 
    /// </summary>
    [DataContract(Name = "createParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class CreateParameters
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the connection handle.
        /// </summary>
        [DataMember(Name = "connectionHandle")]
        public long ConnectionHandle { get; set; }

        /// <summary>
        /// Gets or sets the disk type.
        /// </summary>
        [DataMember(Name = "diskType")]
        public DiskType DiskType { get; set; }

        /// <summary>
        /// Gets or sets the type of the adapter.
        /// </summary>
        [DataMember(Name = "adapterType")]
        public AdapterType AdapterType { get; set; }

        /// <summary>
        /// Gets or sets the hardware version.
        /// </summary>
        [DataMember(Name = "hardwareVersion")]
        public HardwareVersion HardwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the capacity in sectors.
        /// </summary>
        [DataMember(Name = "capacityInSectors")]
        public ulong CapacityInSectors { get; set; }

        /// <summary>
        /// Gets the create parameters.
        /// </summary>
        public Common.VddkApi.Contracts.NativeTypes.CreateParameters NativeCreateParameters
        {
            get
            {
                // ConnectionHandle is left out of the native structure, so only the disk
                // description is passed on and the handle travels separately.
                return new Common.VddkApi.Contracts.NativeTypes.CreateParameters
                {
                    DiskType = DiskType,
                    AdapterType = AdapterType,
                    CapacityInSectors = CapacityInSectors,
                    HardwareVersion = HardwareVersion
                };
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CreateParameters()
        {
        }

        /// <summary>
        /// Construct <see cref="Contracts.Virtualization.VddkApi.CreateParameters"/> by vddk NativeTypes <see cref="Common.VddkApi.Contracts.NativeTypes.CreateParameters"/>.
        /// </summary>
        /// <param name="createParameters">The create parameters.</param>
        /// <param name="connectionHandle">The connection handle.</param>
        public CreateParameters(Common.VddkApi.Contracts.NativeTypes.CreateParameters createParameters, long connectionHandle)
        {
            // The handle comes from the caller, not from the native structure. The clone request
            // passes 0 for it.
            ConnectionHandle = connectionHandle;
            DiskType = createParameters.DiskType;
            AdapterType = createParameters.AdapterType;
            HardwareVersion = createParameters.HardwareVersion;
            CapacityInSectors = createParameters.CapacityInSectors;
        }

        #endregion
    }
}
