using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Storage
{
    /// <summary>
    /// Collection of Win32DiskPartition instances
    /// </summary>
    [CollectionDataContract(Name = "win32DiskPartitionCollection", Namespace = Constants.XmlNamespace)]
    public class Win32DiskPartitionCollection : Collection<Win32DiskPartition>
    {
    }
}
