namespace Replay.Common.Contracts.Virtualization.HyperV
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Request for file metadata from Cluster Shared Volume.
    /// </summary>
    [DataContract(Name = "hyperVSharedFolderMetadataRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class HyperVSharedFolderMetadataRequest : HyperVClusterMetadataRequest
    {
        /// <summary>
        /// Creates new instance of <see cref="T:Replay.Common.Contracts.Virtualization.HyperV.HyperVSharedFolderMetadataRequest" />.
        /// </summary>
        public HyperVSharedFolderMetadataRequest()
        {
            /* For serialization */
        }

        /// <summary>
        /// Creates new instance of <see cref="T:Replay.Common.Contracts.Virtualization.HyperV.HyperVSharedFolderMetadataRequest" /> by
        /// volume name and protected volume files.
        /// </summary>
        /// <param name="volumeName">Volume name.</param>
        /// <param name="volumeFiles">Protected volume files.</param>
        public HyperVSharedFolderMetadataRequest(string volumeName, VolumeFilesCollection volumeFiles)
            : base(volumeName, volumeFiles)
        {
        }
    }
}
