/*
 * Serializable list of FileGroup entries, each written as a fileGroup item.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    [CollectionDataContract(Name = "fileGroups", ItemName = "fileGroup", Namespace = Constants.ManagementApiContractNamespace)]
    public class FileGroupCollection : Collection<FileGroup>
    {
    }
}
