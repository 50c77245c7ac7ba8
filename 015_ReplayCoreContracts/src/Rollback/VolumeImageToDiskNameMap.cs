namespace Replay.Core.Contracts.Rollback
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Maps each source volume image id to the name of its target disk.
    /// </summary>
    [CollectionDataContract(Name = "volumeImageToDiskNameMap", ItemName = "item", KeyName = "volumeImageId", ValueName = "diskName", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumeImageToDiskNameMap : Dictionary<string, string>
    {
    }
}
