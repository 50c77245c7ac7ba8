using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance.Virtual.StorageMetadata
{
    /// <summary>
    /// Represents a virtual appliance disk snapshot decriptors
    /// </summary>
    [Serializable]
    [CollectionDataContract(
        Name = "virtualApplianceDiskSnapshotDescriptorCollection",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class VirtualApplianceDiskSnapshotDescriptorCollection
        : Collection<VirtualApplianceDiskSnapshotDescriptor>
    {
    }
}
