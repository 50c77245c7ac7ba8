/*
 * A list of ExcludedFilesExtent ranges that can be serialized, each item named
 * excludedFilesExtent. It also exposes a public name constant for referring to it.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Transfer
{
    [Serializable]
    [CollectionDataContract(Name = "excludedFilesExtentCollection",
                            ItemName = "excludedFilesExtent",
                            Namespace = Namespaces.ApiProtocol2010_05)]
    public class ExcludedFilesExtentCollection : Collection<ExcludedFilesExtent>
    {
        public const string MetadataName = "ExcludedFilesExtents";
    }
}
