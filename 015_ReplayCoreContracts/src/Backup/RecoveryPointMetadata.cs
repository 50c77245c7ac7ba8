/*
 * Models a recovery point's metadata as a list of entries, each holding a name, a Guid and an
 * original length, for both binary and data-contract serialization.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup
{
    [Serializable]
    [DataContract]
    public class RecoveryPointMetadata
    {
        public RecoveryPointMetadata()
        {
            // Starts empty so entries can be added without a null check; DataContractSerializer
            // does not run constructors, so a deserialized instance holds only what the data
            // supplies.
            Entries = new RecoveryPointMetadataEntriesCollection();
        }

        [DataMember]
        public RecoveryPointMetadataEntriesCollection Entries { get; set; }
    }

    [Serializable]
    [CollectionDataContract]
    public class RecoveryPointMetadataEntriesCollection : Collection<RecoveryPointMetadataEntry>
    {        
    }

    [Serializable]
    [DataContract]
    public class RecoveryPointMetadataEntry
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public ulong OriginalLength { get; set; }
    }
}
