using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;

namespace Replay.Common.Contracts.Cloud.Metadata
{
    /// <summary>
    /// Base class that provides account specific information related to VSB server.
    /// </summary>
    [Serializable]
    [DataContract(Name = "accountMetadata", Namespace = Namespaces.DataContractsNamespace)]
    [KnownType(typeof(AzureAccountMetadata))]
    [KnownType(typeof(AmazonAccountMetadata))]
    public abstract class AccountMetadata
    {
        /// <summary>
        /// Protected so that only the Azure and Amazon subclasses, which are registered as known
        /// types, are ever serialized.
        /// </summary>
        protected AccountMetadata()
        {
        }
    }
}
