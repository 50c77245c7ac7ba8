namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.VddkApi.Contracts.NativeTypes;

    /// <summary>
    /// Is used to open multiple disks.
    /// </summary>
    [DataContract(Name = "openDisksParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OpenDisksParameters
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the open flags.
        /// </summary>
        [DataMember(Name = "openFlags")]
        public OpenFlags OpenFlags { get; set; }

        /// <summary>
        /// Gets or sets the disk names.
        /// </summary>
        [DataMember(Name = "diskNames")]
        public StringCollection DiskNames { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenDisksParameters"/> class.
        /// </summary>
        public OpenDisksParameters()
        {
        }

        #endregion
    }
}
