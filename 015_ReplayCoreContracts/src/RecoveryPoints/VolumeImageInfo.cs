/*
 * A serializable volume image description that extends the summary type with the image header and
 * its disks.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Metadata.Storage;

    [DataContract(Name = "volumeImage", Namespace = ReplayDataContractNamespace.Value)]
    public class VolumeImageInfo : VolumeImageSummaryInfo
    {
        #region Properties

        [DataMember(Name = "header")]
        public VolumeImageHeader Header { get; set; }

        /// <summary>
        /// Nothing creates this collection by default, so Disks is null until it is set or
        /// deserialized.
        /// </summary>
        [DataMember(Name = "disks")]
        public DiskCollection Disks { get; set; }

        #endregion
    }
}
