/*
 * Snapshot of a file handle's id, block size, mode, raw key bytes and stats. It is marked for both
 * binary and data-contract serialization so a handle can be stored and rebuilt.
 */
using System;
using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    [Serializable]
    [DataContract]
    public class SavedFileHandle
    {
        [DataMember]
        public FileHandleId FileHandleId { get; set; }

        [DataMember]
        public uint BlockSize { get; set; }

        [DataMember]
        public FileHandleMode Mode { get; set; }

        [DataMember]
        public byte[] EncryptionKey { get; set; }

        [DataMember]
        public StorageServiceClientStats Stats { get; set; }
    }
}
