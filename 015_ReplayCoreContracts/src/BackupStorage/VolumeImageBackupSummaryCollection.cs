using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BackupStorage
{
    /// <summary>
    /// Represents collection of the volume image backup summaries.
    /// </summary>
    [CollectionDataContract(Name = "VolumeImageBackupSummaryCollection", ItemName = "VolumeImageBackupSummaryItem", Namespace = ReplayConstants.DataContractNamespace)]
    public class VolumeImageBackupSummaryCollection: Collection<VolumeImageBackupSummary>
    {
    }
}
