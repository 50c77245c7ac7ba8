/*
 * Root record for recovery point metadata storage. It holds a list of owning-file version numbers
 * and the list of metadata entries. Order values fix the element order in the contract, and both
 * lists start empty when constructed in code.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.RecoveryPoints.MetadataStorage
{
    [Serializable]
    [DataContract]
    public class Metadata
    {
        public Metadata()
        {
            Entries = new RecoveryPointMetadataEntryCollection();
            OwningFileVersionNumbers = new StringCollection();
        }

        [DataMember(Order = 1)]
        public StringCollection OwningFileVersionNumbers { get; set; }

        [DataMember(Order = 2)]
        public RecoveryPointMetadataEntryCollection Entries { get; set; }
    }
}
