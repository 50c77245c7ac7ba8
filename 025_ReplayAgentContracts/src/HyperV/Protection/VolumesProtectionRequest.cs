/*
 * Request that carries a collection of volume names and a virtual machine id.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Contracts.HyperV.Protection
{
	[DataContract(Name = "volumeProtectionRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class VolumesProtectionRequest
	{
		/// <summary>
		/// Leaves Volumes null and VirtualMachineId as Guid.Empty. The second constructor stores
		/// both arguments as given.
		/// </summary>
		public VolumesProtectionRequest()
		{
		}

		public VolumesProtectionRequest(VolumeNameCollection volumes, Guid virtualMachineId)
		{
			Volumes = volumes;
			VirtualMachineId = virtualMachineId;
		}

		[DataMember(Name = "volumes")]
		public VolumeNameCollection Volumes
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
