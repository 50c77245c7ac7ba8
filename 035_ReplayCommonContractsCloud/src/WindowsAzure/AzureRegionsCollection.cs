using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
    /// <summary>
    /// A collection of <see cref="AzureRegion"/> objects.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "azureRegions", ItemName = "azureRegion", Namespace = Namespaces.DataContractsNamespace)]
    public class AzureRegionsCollection : Collection<AzureRegion>
    {
    }
}
