using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.ESXi
{
    /// <summary>
    /// Represents the collection of instances of the <see cref="EsxFolderSummary"/>.
    /// </summary>
    [CollectionDataContract(Name = "folders", ItemName = "folder", Namespace = MasterProtocol.Namespace)]
    public class EsxFolderSummaryCollection : Collection<EsxFolderSummary>
    {
    }
}
