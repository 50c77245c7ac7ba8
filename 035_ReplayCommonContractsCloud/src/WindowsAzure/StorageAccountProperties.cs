using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
    /// <summary>
    /// Represents Azure storage account properties.
    /// </summary>
    [Serializable]
    [DataContract(Name = "storageAccountProperties", Namespace = Namespaces.DataContractsNamespace)]
    public class StorageAccountProperties
    {
        /// <summary>
        /// Storage account type.
        /// </summary>
        [DataMember(Name = "storageAccountType")]
        [Description("Storage account type.")]
        public StorageAccountType StorageAccountType { get; set; }

        /// <summary>
        /// Storage account resource group.
        /// </summary>
        [DataMember(Name = "resourceGroup")]
        [Description("Storage account resource group.")]
        public string ResourceGroup { get; set; }

        /// <summary>
        /// Storage account location.
        /// </summary>
        [DataMember(Name = "location")]
        [Description("Storage account location.")]
        public string Location { get; set; }
    }
}
