using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Replay.Core.Contracts.Appliance.Virtual
{
    /// <summary>
    /// A collection of partitions that have been created during virtual appliance storage provisioning.
    /// </summary>
    [CollectionDataContract(Name = "virtualApplianceStorageVolumeCollection", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("Represents a collection of partitions that were created during virtual appliance storage provisioning")]
    public class VirtualApplianceStorageVolumeCollection : Collection<VirtualApplianceStorageVolume> { }
}
