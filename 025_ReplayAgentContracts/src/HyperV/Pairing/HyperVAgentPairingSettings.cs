/*
 * Serializable settings holding a list of agent pairing settings. The collection class gives that
 * list its own contract name, "agentsPairingSettings".
 */
using System;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using Replay.Common.Contracts.Pairing;

namespace Replay.Agent.Contracts.HyperV.Pairing
{
	[Serializable]
	[CollectionDataContract(Name = "agentsPairingSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class AgentPairingSettingsCollection : Collection<AgentPairingSettings>
	{
	}

	[Serializable]
	[DataContract(Name = "hyperVAgentPairingSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class HyperVAgentPairingSettings
	{
		/// <summary>
		/// Code-built instances start with an empty list. Deserialized instances take the list from
		/// the message.
		/// </summary>
		public HyperVAgentPairingSettings()
		{
			PairedAgentsSettings = new AgentPairingSettingsCollection();
		}

		[DataMember(Name = "pairedAgentsSettings")]
		public AgentPairingSettingsCollection PairedAgentsSettings { get; set; }
	}
}
