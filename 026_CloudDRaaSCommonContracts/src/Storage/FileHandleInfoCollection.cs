using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [CollectionDataContract]
    public class FileHandleInfoCollection : Collection<FileHandleInfo>
    {
    }
}
