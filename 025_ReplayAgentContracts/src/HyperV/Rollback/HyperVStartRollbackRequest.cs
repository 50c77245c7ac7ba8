/*
 * Extends the base rollback request for Hyper-V. It adds a virtual machine id, the protected files
 * per volume, WMI settings for the machine, a flag for rolling back the machine configuration, and
 * a machine state object that is not serialized.
 */
using System;
using System.Runtime.Serialization;
using Replay.Agent.Contracts.Rollback;
using Replay.Common.Contracts.HyperV;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;

namespace Replay.Agent.Contracts.HyperV.Rollback
{
	[DataContract(Name = "hypervStartRollbackRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class HyperVStartRollbackRequest : StartRollbackRequest
	{
		public HyperVStartRollbackRequest()
		{
			ProtectedFiles = new VolumeToProtectedFilesDictionary();
		}

		/// <summary>
		/// Copies the connection, credential and address-detection fields. It then adds each base
		/// volume and disk to this request's own collections by Add rather than replacing them, so
		/// those collections must be non-null once this() has run. VirtualMachineId, WMI settings
		/// and the configuration flag keep their defaults until they are set.
		/// </summary>
		public HyperVStartRollbackRequest(StartRollbackRequest baseRequest)
			: this()
		{
			this.ReplayEngineIpv4Address = baseRequest.ReplayEngineIpv4Address;
			this.ReplayEnginePort = baseRequest.ReplayEnginePort;
			this.SecurityProvider = baseRequest.SecurityProvider;
			this.Domain = baseRequest.Domain;
			this.UserName = baseRequest.UserName;
			this.Password = baseRequest.Password;
			this.AutomaticallyDetermineReplayEngineAddress = baseRequest.AutomaticallyDetermineReplayEngineAddress;

			foreach (var volume in baseRequest.Volumes)
			{
				this.Volumes.Add(volume);
			}

			foreach (var disk in baseRequest.Disks)
			{
				this.Disks.Add(disk);
			}
		}

		[DataMember(Name = "virtualMachineId")]
		public Guid VirtualMachineId { get; set; }

		[DataMember(Name = "protectedFiles")]
		public VolumeToProtectedFilesDictionary ProtectedFiles { get; set; }

		/// <summary>
		/// Neither constructor sets this property, so it is null until it is assigned or
		/// deserialized.
		/// </summary>
		[DataMember(Name = "virtualMachineWmiSettings")]
		public HyperVVirtualMachineWmiSettingCollection VirtualMachineWmiSettings { get; set; }

		/// <summary>
		/// Has no DataMember attribute, so the data contract serializer neither writes nor reads
		/// it.
		/// </summary>
		public IVirtualMachineState VirtualMachineState { get; set; }

		/// <summary>
		/// Sets, whether the target VM HW-configuration should be rolled-back along with the volume snapshots or not.
		/// </summary>
		[DataMember(Name = "rollbackVirtualMachineConfiguration")]
		public bool RollbackVirtualMachineConfiguration { get; set; }
	}
}
