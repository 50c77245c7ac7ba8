/*
 * Data contract tying a string id and object type to a storage profile. Order fixes the serialized
 * element sequence as id, objectType, storageProfile.
 */
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(
        Name = "pbmObjectStorageProfile",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class PbmObjectStorageProfile
    {
        [DataMember(Name = "id", Order = 1)]
        public string Id { get; set; }

        [DataMember(Name = "objectType", Order = 2)]
        public PbmObjectType ObjectType { get; set; }

        [DataMember(Name = "storageProfile", Order = 3)]
        public PbmStorageProfile StorageProfile { get; set; } 
    }
}
