/*
 * A list of per-volume ExcludedFiles records that can be serialized. Each record is an
 * excludedFiles item inside an excludedFilesCollection element.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Transfer
{
    [Serializable]
    [CollectionDataContract(Name = "excludedFilesCollection",
                            ItemName = "excludedFiles",
                            Namespace = Namespaces.ApiProtocol2010_05)]
    public class ExcludedFilesCollection : Collection<ExcludedFiles>
    {
    }
}
