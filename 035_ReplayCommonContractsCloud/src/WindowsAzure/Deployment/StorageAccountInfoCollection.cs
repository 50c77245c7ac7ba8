/*
 * Serializable collection of Azure storage account information items, with element names set by
 * its collection data contract.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
    /// <summary>
    /// Represents an Azure storage account information collection.
    /// </summary>
    [CollectionDataContract(Name = "storageAccounts", ItemName = "storageAccount", Namespace = Namespaces.DataContractsNamespace)]
    public class StorageAccountInfoCollection : Collection<StorageAccountInfo>
    {
        public StorageAccountInfoCollection()
        {
        }

        /// <summary>
        /// The supplied list is wrapped rather than copied, so later changes to it show through
        /// this collection.
        /// </summary>
        public StorageAccountInfoCollection(IList<StorageAccountInfo> list)
            : base(list)
        {
        }
    }
}
