using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;

namespace Replay.Common.Contracts.Cloud.Metadata
{
    /// <summary>
    /// Provides account specific information related to VSB server deployed to Azure.
    /// </summary>
    [Serializable]
    [DataContract(Name = "azureAccountMetadata", Namespace = Namespaces.DataContractsNamespace)]
    public class AzureAccountMetadata : AccountMetadata
    {
        /// <summary>
        /// Specifies whether current server (and therefore account) is recommended for Virtual Standby Recovery.
        /// </summary>
        public bool IsVirtualStandbyRecommended =>
            !IsPremiumStorageAccount;

        /// <summary>
        /// Indicates that premium storage account is used.
        /// </summary>
        [DataMember(Name = "isPremiumStorageAccount")]
        public bool IsPremiumStorageAccount { get; set; }
    }
}
