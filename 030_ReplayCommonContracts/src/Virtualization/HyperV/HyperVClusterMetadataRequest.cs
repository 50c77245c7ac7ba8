namespace Replay.Common.Contracts.Virtualization.HyperV
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Base class for copy time metadata related messages.
    /// </summary>
    [KnownType(typeof(HyperVSharedFolderMetadataRequest))]
    [DataContract(Name = "driverPackageValidationRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class HyperVClusterMetadataRequest
    {
        /// <summary>
        /// Volume name.
        /// </summary>
        [DataMember(Name = "volumeName")]
        public string VolumeName { get; set; }

        /// <summary>
        /// Protected volume files.
        /// </summary>
        [DataMember(Name = "protectedVolumeFiles")]
        public VolumeFilesCollection VolumeFiles { get; private set; }
        /// <summary>
        /// Creates new instance of <see cref="T:Replay.Common.Contracts.Virtualization.HyperV.HyperVClusterMetadataRequest" />.
        /// </summary>
        public HyperVClusterMetadataRequest()
        {
            /* For serialization */
        }

        /// <summary>
        /// Creates new instance of <see cref="T:Replay.Common.Contracts.Virtualization.HyperV.HyperVClusterMetadataRequest" /> by
        /// volume name and protected volume files.
        /// </summary>
        /// <param name="volumeName">Volume name.</param>
        /// <param name="volumeFiles">Protected volume files.</param>
        public HyperVClusterMetadataRequest(string volumeName, VolumeFilesCollection volumeFiles)
        {
            VolumeName = volumeName;
            // VolumeFiles has a private setter, so it is set only here or by the serializer. The
            // collection is stored by reference and is not copied.
            VolumeFiles = volumeFiles;
        }
    }
}
