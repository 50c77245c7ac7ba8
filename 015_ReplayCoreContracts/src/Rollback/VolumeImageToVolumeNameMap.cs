namespace Replay.Core.Contracts.Rollback
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Maps each source volume image id to the name of its target volume.
    /// </summary>
    [CollectionDataContract(Name = "volumeImageToVolumeNameMap", ItemName = "item", KeyName = "volumeImageId", ValueName = "volumeName", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumeImageToVolumeNameMap : Dictionary<string, string>
    {
    }
}
