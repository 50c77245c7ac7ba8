namespace Replay.Core.Contracts.Rollback
{
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.CollectionDataContracts;

    /// <summary>
    /// The target disks to partition and the source volume images to place on them.
    /// </summary>
    [DataContract(Name = "autoPartitionDisksAndVolumes", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AutoPartitionDisksAndVolumes
    {
        public AutoPartitionDisksAndVolumes()
        {
            DiskNames = new StringCollection();
            VolumeImageIds = new StringCollection();
        }

        [DataMember(Name = "diskNames")]
        public StringCollection DiskNames { get; set; }

        [DataMember(Name = "volumeImageIds")]
        public StringCollection VolumeImageIds { get; set; }
    }
}
