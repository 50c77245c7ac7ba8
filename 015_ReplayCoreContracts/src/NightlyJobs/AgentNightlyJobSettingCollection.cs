/*
 * Collection of per-agent nightly job switches. It is serializable with the binary formatter and
 * as the agentNightlyJobSettings data contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.NightlyJobs
{
	[Serializable]
	[CollectionDataContract(Namespace = Constants.ServiceNamespace, Name = "agentNightlyJobSettings")]
	public class AgentNightlyJobSettingCollection : System.Collections.ObjectModel.Collection<AgentNightlyJobSetting>
	{
		public AgentNightlyJobSettingCollection()
		{
		}

		public AgentNightlyJobSettingCollection(IEnumerable<AgentNightlyJobSetting> settings)
		{
			// The extension is called in static form to add each setting in order.
			CollectionExtensions.AddRange(this, settings);
		}
	}
}
