using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Metadata
{
    /// <summary>
    /// Metadata that a core attaches to a transferred volume image.
    /// </summary>
    [DataContract]
    public class VolumeCustomMetadata
    {
    }
}
