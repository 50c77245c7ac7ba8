using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Cloud.Metadata;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
    /// <summary>
    /// A Windows Azure storage account information.
    /// </summary>
    [Serializable]
    [DataContract(Name = "storageAccountInfo", Namespace = Namespaces.DataContractsNamespace)]
    [Description("Azure storage account information")]
    public class StorageAccountInfo
    {
        /// <summary>
        /// Gets or sets storage account name.
        /// </summary>
        [DataMember(Name = "storageAccountName")]
        [Description("Storage account name")]
        public string StorageAccountName { get; set; }

        /// <summary>
        /// Gets or sets cloud account id registered on the core.
        /// </summary>
        [DataMember(Name = "cloudAccountId")]
        [Description("Cloud account id registerd on the core")]
        public Guid? CloudAccountId { get; set; }

        /// <summary>
        /// Gets or sets cloud account display name registered on the core.
        /// </summary>
        [DataMember(Name = "cloudAccountDisplayName")]
        [Description("Cloud account display name registerd on the core")]
        public string CloudAccountDisplayName { get; set; }

        /// <summary>
        /// Gets or sets specific Azure account metadata.
        /// </summary>
        [DataMember(Name = "azureAccountMetadata")]
        [Description("Azure account metadata")]
        public AzureAccountMetadata AzureAccountMetadata { get; set; }

        /// <summary>
        /// Gets or sets azure resource group name.
        /// </summary>
        [DataMember(Name = "resourceGroupName")]
        [Description("Resource group name")]
        public string ResourceGroupName { get; set; }

        /// <summary>
        /// Gets or sets a location region name.
        /// </summary>
        [DataMember(Name = "locationRegionName")]
        [Description("Location region name")]
        public string LocationRegionName { get; set; }

        /// <summary>
        /// Whether an account has been registered on the server.
        /// </summary>
        public bool IsRegistered => 
            CloudAccountId.HasValue && !string.IsNullOrEmpty(CloudAccountDisplayName);
    }
}
