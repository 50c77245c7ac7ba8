/*
 * Serializable list of DataFile entries, written under a dataFiles element.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    [CollectionDataContract(Name = "dataFiles", Namespace = Constants.ManagementApiContractNamespace)]
    public class DataFilesCollection : Collection<DataFile>
    {
    }
}
