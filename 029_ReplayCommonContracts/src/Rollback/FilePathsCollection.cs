/*
 * A list of file path strings that can be serialized. In the data contract, each item is written
 * as a filePath element inside a filePathsCollection element.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
    [Serializable]
    [CollectionDataContract(Name = "filePathsCollection",
                            ItemName = "filePath",
                            Namespace = Namespaces.ApiProtocol2010_05)]
    public class FilePathsCollection : Collection<string>
    {
    }
}
