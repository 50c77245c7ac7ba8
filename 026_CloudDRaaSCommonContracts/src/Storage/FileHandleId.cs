using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    /// <summary>
    /// Handle of a file opened on the storage service, returned by the create and open calls.
    /// </summary>
    [Serializable]
    [DataContract]
    public class FileHandleId
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public uint BlockSize { get; set; }

        /// <summary>
        /// The file's encryption key, encrypted with the key passphrase; null for a file without encryption.
        /// </summary>
        [DataMember]
        public string EncryptedKey { get; set; }

        public FileHandleIdStructure ToStructure()
        {
            return new FileHandleIdStructure { Id = Id, BlockSize = BlockSize };
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} ({1})", Id, Name);
        }
    }
}
