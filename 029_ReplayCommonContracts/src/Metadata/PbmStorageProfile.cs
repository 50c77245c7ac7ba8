/*
 * Data contract for a storage profile: an id, a name and a list of datastore strings, serialized
 * in that order.
 */
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(
        Name = "pbmStorageProfile",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class PbmStorageProfile
    {
        public PbmStorageProfile()
        {
            // Gives code-built instances an empty list. DataContractSerializer does not run this
            // constructor, so after deserialization the list is null if the element was absent.
            CompatibleDatastores = new StringCollection();
        }

        [DataMember(Name = "id", Order = 1)]
        public string Id { get; set; }

        [DataMember(Name = "name", Order = 2)]
        public string Name { get; set; }

        [DataMember(Name = "compatibleDatastores", Order = 3)]
        public StringCollection CompatibleDatastores { get; set; }
    }
}
