/*
 * Pairs a volume with the extents of the files excluded on it. The Order values make the volume
 * name serialize before the extent list.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Transfer
{
    [Serializable]
    [DataContract(Name = "excludedFiles",
        Namespace = Namespaces.ApiProtocol2010_05)]
    public class ExcludedFiles
    {
        [DataMember(Name = "volumeName", Order = 1)]
        public VolumeName VolumeName { get; set; }
        [DataMember(Name = "excludedFilesExtents", Order = 2)]
        public ExcludedFilesExtentCollection ExcludedFilesExtents { get; set; }
    }
}
