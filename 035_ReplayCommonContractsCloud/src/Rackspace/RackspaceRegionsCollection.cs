using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.Rackspace
{
    /// <summary>
    /// A collection of <see cref="RackspaceRegion"/> objects.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "rackspaceRegions", ItemName = "rackspaceRegion", Namespace = Namespaces.DataContractsNamespace)]
    public class RackspaceRegionsCollection : Collection<RackspaceRegion>
    {
    }
}
