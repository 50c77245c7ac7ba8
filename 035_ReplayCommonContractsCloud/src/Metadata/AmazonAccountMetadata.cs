using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Cloud.Amazon;
using Replay.Common.Contracts.Metadata;

namespace Replay.Common.Contracts.Cloud.Metadata
{
    /// <summary>
    /// Provides account specific information related to VSB server deployed to Amazon.
    /// </summary>
    [Serializable]
    [DataContract(Name = "amazonAccountMetadata", Namespace = Namespaces.DataContractsNamespace)]
    public class AmazonAccountMetadata : AccountMetadata
    {
        /// <summary>
        /// Storage type.
        /// </summary>
        [DataMember(Name = "storageClass")]
        public AmazonStorageClass StorageClass { get; set; }
    }
}
