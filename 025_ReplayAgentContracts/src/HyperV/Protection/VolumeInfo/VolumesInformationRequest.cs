/*
 * Request with the same volume list and virtual machine id as VolumesProtectionRequest, under its
 * own contract name. Both constructors only forward to the base class.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Contracts.HyperV.Protection.VolumeInfo
{
	[DataContract(Name = "volumesInformationRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class VolumesInformationRequest : VolumesProtectionRequest
	{
		public VolumesInformationRequest()
		{
		}

		public VolumesInformationRequest(VolumeNameCollection volumes, Guid virtualMachineId)
			: base(volumes, virtualMachineId)
		{ }
	}
}
