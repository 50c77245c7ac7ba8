/*
 * Request pairing a dictionary from volumes to protected files with a virtual machine id. It uses
 * the same contract name and namespace as VolumesProtectionRequest.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.HyperV;

namespace Replay.Agent.Contracts.HyperV.Protection
{
	[DataContract(Name = "volumeProtectionRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class VolumesUnprotectRequest
	{
		/// <summary>
		/// Starts with an empty dictionary. The second constructor stores the caller's dictionary
		/// as given.
		/// </summary>
		public VolumesUnprotectRequest()
		{
			Volumes = new VolumeToProtectedFilesDictionary();
		}

		public VolumesUnprotectRequest(VolumeToProtectedFilesDictionary volumes, Guid virtualMachineId)
		{
			Volumes = volumes;
			VirtualMachineId = virtualMachineId;
		}

		[DataMember(Name = "volumes")]
		public VolumeToProtectedFilesDictionary Volumes
		{
			get;
			set;
		}

		[DataMember(Name = "virtualMachineId")]
		public Guid VirtualMachineId
		{
			get;
			set;
		}
	}
}
