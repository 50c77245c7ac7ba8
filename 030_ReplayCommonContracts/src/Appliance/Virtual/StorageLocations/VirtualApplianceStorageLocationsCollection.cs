using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance.Virtual.StorageLocations
{
    /// <summary>
    ///     A collection of storage locations.
    /// </summary>
    [Serializable]
    [CollectionDataContract(
        Name = "virtualApplianceStorageLocationsCollection",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("A collection of appliance storage locations")]
    public sealed class VirtualApplianceStorageLocationsCollection : Collection<VirtualApplianceStorageLocationBase>
    {
    }
}
