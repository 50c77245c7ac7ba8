using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.ESXi
{
    /// <summary>
    /// Represents the collection of instances of the <see cref="EsxUsageOnDatastoreInfo"/>.
    /// </summary>
    [CollectionDataContract(Name = "esxUsageOnDatastoreInfoCollection", ItemName = "esxUsageOnDatastoreInfoItem", Namespace = MasterProtocol.Namespace)]
    public class EsxUsageOnDatastoreInfoCollection : Collection<EsxUsageOnDatastoreInfo>
    {
    }
}
