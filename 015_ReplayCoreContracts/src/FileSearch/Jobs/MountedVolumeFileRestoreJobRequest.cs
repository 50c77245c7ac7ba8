/*
 * Child background job request that names files on a mounted volume image, together with the mount
 * point and target path.
 */
namespace Replay.Core.Contracts.FileSearch.Jobs
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    [DataContract(Name = "mountedVolumeFileRestoreJobRequest",
        Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class MountedVolumeFileRestoreJobRequest : Replay.Core.Contracts.BackgroundJobs.ChildBackgroundJobRequest
    {
        /// <summary>
        /// The property is named FileNames but is serialized as locations. Renaming the property
        /// keeps the wire format, but changing Name breaks it.
        /// </summary>
        [DataMember(Name = "locations")]
        public Replay.Common.Contracts.CollectionDataContracts.StringCollection FileNames { get; set; }

        [DataMember(Name = "mountPoint", IsRequired = false)]
        public string MountPoint { get; set; }
        
        [DataMember(Name = "targetPath", IsRequired = false)]
        public string TargetPath { get; set; }

        [DataMember(Name = "volumeImageDisplayName")]
        public string VolumeImageDisplayName { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so the notifier is never serialized and is null after
        /// deserialization.
        /// </summary>
        public FileRestoredNotifier FileRestoredNotifier { get; set; }
    }
}
