using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    /// <summary>
    /// The physical disks on which a volume lies.
    /// </summary>
    [CollectionDataContract(Name = "volumePhysicalDisks", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumePhysicalDisksCollection : Collection<VolumePhysicalDisk>
    {
    }
}
