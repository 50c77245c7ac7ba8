/*
 * Data contract that links a volume's GUID name to a collection of that volume's files.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.HyperV;

namespace Replay.Agent.Contracts.HyperV.Protection
{
	[DataContract(Name = "protectedVirtualMachineVolume", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ProtectedVirtualMachineVolume
	{
		/// <summary>
		/// The parameterless constructor leaves both properties null. The second constructor stores
		/// both arguments as given, without checks.
		/// </summary>
		public ProtectedVirtualMachineVolume()
		{
		}

		public ProtectedVirtualMachineVolume(string volumeGuidName, VolumeFilesCollection volumeFiles)
		{
			VolumeGuidName = volumeGuidName;
			VolumeFiles = volumeFiles;
		}

		[DataMember(Name = "volumeGuidName")]
		public string VolumeGuidName { get; set; }

		[DataMember(Name = "volumeFiles")]
		public VolumeFilesCollection VolumeFiles { get; set; }
	}
}
