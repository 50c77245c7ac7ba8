/*
 * Serializable settings that list virtual machines. The root holds a collection whose entries each
 * pair an agent Guid with a virtual machine Guid.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.HyperV;
using WCFClientBase;

namespace Replay.Agent.Contracts.HyperV.Metadata
{
	[Serializable]
	[DataContract(Name = "hyperVMetadataSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class HyperVMetadataSettings
	{
		/// <summary>
		/// Starts with an empty collection when built in code. Deserialization fills the collection
		/// from the message instead.
		/// </summary>
		public HyperVMetadataSettings()
		{
			VirtualMachines = new VirtualMachineProtectionSettingsCollection();
		}

		[DataMember(Name = "virtualMachines")]
		public VirtualMachineProtectionSettingsCollection VirtualMachines { get; set; }
	}

	/// <summary>
	/// One entry links one agent id to one virtual machine id. Nothing in these types rejects
	/// repeated pairs.
	/// </summary>
	[Serializable]
	[DataContract(Name = "virtualMachineProtectionSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class VirtualMachineProtectionSettings
	{
		[DataMember(Name = "agentId")]
		public Guid AgentId { get; set; }

		[DataMember(Name = "virtualMachineId")]
		public Guid VirtualMachineId { get; set; }
	}

	[Serializable]
	[CollectionDataContract(Name = "virtualMachineProtectionSettingsCollection", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class VirtualMachineProtectionSettingsCollection : Collection<VirtualMachineProtectionSettings>
	{ }
}
