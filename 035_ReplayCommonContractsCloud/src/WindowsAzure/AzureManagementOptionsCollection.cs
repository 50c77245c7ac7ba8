using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
    /// <summary>
    /// Azure account management information, as name and value pairs.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "azureManagementOptions", ItemName = "azureManagementOption", Namespace = Namespaces.DataContractsNamespace)]
    public class AzureManagementOptionsCollection : Collection<Tuple<string, string>>
    {
    }
}
