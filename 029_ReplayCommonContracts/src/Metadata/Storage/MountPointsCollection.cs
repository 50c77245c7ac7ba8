/*
 * Holds mount point strings, serialized as "mountPoints" with each item written as "mountPoint".
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Common.Contracts.Metadata.Storage
{
    [CollectionDataContract(Name = "mountPoints", ItemName = "mountPoint", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class MountPointsCollection : Collection<string>
    {
    }
}
