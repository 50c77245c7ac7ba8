/*
 * A list of ExcludedFileAndFolder entries that can be serialized. Each item appears as an
 * excludedFileAndFolder element inside excludedFileAndFolderCollection.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Transfer
{
    [Serializable]
    [CollectionDataContract(Name = "excludedFileAndFolderCollection",
                            ItemName = "excludedFileAndFolder",
                            Namespace = Namespaces.ApiProtocol2010_05)]
    public class ExcludedFileAndFolderCollection : Collection<ExcludedFileAndFolder>
    {
    }
}
