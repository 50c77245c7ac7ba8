/*
 * Collection contract of virtual disk files. HyperVDeviceAsVolume holds one in VolumeFiles, and
 * its copy constructor uses the sequence constructor.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    [CollectionDataContract(Name = "virtualMachineVolumeFilesCollection", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VirtualMachineVolumeFilesCollection : Collection<VirtualMachineVolumeFile>
    {
        public VirtualMachineVolumeFilesCollection()
        {
        }

        /// <summary>
        /// Adds each file in enumeration order, keeping the same objects. A null argument makes the
        /// foreach throw NullReferenceException.
        /// </summary>
        public VirtualMachineVolumeFilesCollection(IEnumerable<VirtualMachineVolumeFile> files)
        {
            foreach (var file in files)
            {
                this.Add(file);
            }
        }
    }
}
