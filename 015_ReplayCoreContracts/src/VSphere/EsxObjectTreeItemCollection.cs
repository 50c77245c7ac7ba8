using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.VSphereApi;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents a collection of ESX object tree items.
    /// </summary>
    [CollectionDataContract(Name = "esxObjectTreeItemCollection", ItemName = "item", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class EsxObjectTreeItemCollection : Collection<EsxObjectTreeItem>
    {
    }
}
