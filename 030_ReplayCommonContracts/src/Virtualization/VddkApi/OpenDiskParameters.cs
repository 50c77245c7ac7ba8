namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System.Runtime.Serialization;

    using Replay.Common.VddkApi.Contracts.NativeTypes;

    /// <summary>
    /// Is used to open disk.
    /// </summary>
    [DataContract(Name = "openDiskParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OpenDiskParameters
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the connection pointer, full path to disk.
        /// </summary>
        [DataMember(Name = "handle")]
        public long Ptr { get; set; }

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        [DataMember(Name = "path")]
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the open flags.
        /// </summary>
        [DataMember(Name = "openFlags")]
        public OpenFlags OpenFlags { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenDiskParameters"/> class.
        /// </summary>
        public OpenDiskParameters()
        {
        }

        #endregion
    }
}
