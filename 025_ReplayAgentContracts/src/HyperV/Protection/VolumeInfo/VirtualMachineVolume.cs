/*
 * Data contract for a volume, identified by its GUID name, together with a collection of the
 * volume's files, plus a collection contract for lists of these volumes.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;

namespace Replay.Agent.Contracts.HyperV.Protection.VolumeInfo
{
	[DataContract(Name = "virtualMachineVolume", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class VirtualMachineVolume
	{
		/// <summary>
		/// Code-built instances start with an empty file list, while VolumeGuidName stays null
		/// until it is set.
		/// </summary>
		public VirtualMachineVolume()
		{
			Files = new VirtualMachineVolumeFilesCollection();
		}

		[DataMember(Name = "volumeGuidName")]
		public string VolumeGuidName { get; set; }

		[DataMember(Name = "files")]
		public VirtualMachineVolumeFilesCollection Files { get; set; }
	}

	[CollectionDataContract(Name = "virtualMachineVolumesCollection", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class VirtualMachineVolumesCollection : Collection<VirtualMachineVolume>
	{ }
}
