/*
 * Lists unsigned disk numbers, serialized as "diskNumbers" with each item written as "diskNumber".
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Common.Contracts.Metadata.Storage
{
    [CollectionDataContract(Name = "diskNumbers", Namespace = "http://ralridor.com/management/api/2010/05", ItemName = "diskNumber")]
    public class DiskNumbersCollection : Collection<uint>
    {

    }
}
