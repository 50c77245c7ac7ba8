using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Summaries for a collection of volumes in a recovery point.
    /// </summary>
    [CollectionDataContract(Name = "volumeImageSummaries", Namespace = HttpApiVersions.v20100501)]
    public class VolumeImageSummaryInfoCollection : Collection<VolumeImageSummaryInfo>
    {
    }
}
