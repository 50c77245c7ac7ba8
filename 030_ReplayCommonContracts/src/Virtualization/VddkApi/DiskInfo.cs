namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System.Runtime.Serialization;

    using Replay.Common.VddkApi.Contracts.NativeTypes;

    using NativeDiskInfo = Replay.Common.VddkApi.Contracts.NativeTypes.DiskInfo;

    /// <summary>
    /// The disk info.
    /// </summary>
    [DataContract(Name = "diskInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DiskInfo
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the bios geometry.
        /// </summary>
        [DataMember(Name = "biosGeometry")]
        public DiskGeometry BiosGeometry { get; set; }

        /// <summary>
        /// Gets or sets the physical geometry.
        /// </summary>
        [DataMember(Name = "physicalGeometry")]
        public DiskGeometry PhysicalGeometry { get; set; }

        /// <summary>
        /// Gets or sets the capacity.
        /// </summary>
        [DataMember(Name = "capacity")]
        public ulong Capacity { get; set; }

        /// <summary>
        /// Gets or sets the type of the adapter.
        /// </summary>
        [DataMember(Name = "adapterType")]
        public AdapterType AdapterType { get; set; }

        /// <summary>
        /// Gets or sets the number of links.
        /// </summary>
        [DataMember(Name = "numberOfLinks")]
        public int NumberOfLinks { get; set; }

        /// <summary>
        /// Gets or sets the parent file name hint.
        /// </summary>
        [DataMember(Name = "parentFileNameHint")]
        public string ParentFileNameHint { get; set; }

        /// <summary>
        /// Gets the native disk info.
        /// </summary>
        public NativeDiskInfo NativeDiskInfo
        {
            get
            {
                // Both geometries must be non-null, otherwise this getter throws. A
                // default-constructed DiskInfo that is never filled in cannot be converted.
                return new NativeDiskInfo
                {
                    AdapterType = AdapterType,
                    BiosGeometry = BiosGeometry.NativeDiskGeometry,
                    Capacity = Capacity,
                    NumberOfLinks = NumberOfLinks,
                    ParentFileNameHint = ParentFileNameHint,
                    PhysicalGeometry = PhysicalGeometry.NativeDiskGeometry
                };
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DiskInfo()
        {
        }

        /// <summary>
        /// Construct <see cref="DiskInfo"/> by vddk NativeTypes <see cref="NativeDiskInfo" />.
        /// </summary>
        /// <param name="diskInfo">The native disk info.</param>
        public DiskInfo(NativeDiskInfo diskInfo)
        {
            // Each geometry gets its own wrapper, so the BIOS geometry and the physical geometry
            // never share an instance.
            BiosGeometry = new DiskGeometry(diskInfo.BiosGeometry);
            PhysicalGeometry = new DiskGeometry(diskInfo.PhysicalGeometry);
            Capacity = diskInfo.Capacity;
            AdapterType = diskInfo.AdapterType;
            NumberOfLinks = diskInfo.NumberOfLinks;
            ParentFileNameHint = diskInfo.ParentFileNameHint;
        }

        #endregion
    }
}
