/*
 * Collection of nightly job states that serializes as nightlyJobSettingsStates, with the default
 * namespace and item names.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.NightlyJobs
{
	[Serializable]
	[CollectionDataContract(Name = "nightlyJobSettingsStates")]
	public class NightlyJobSettingsStateCollection : Collection<NightlyJobSettingsState>
	{
	}
}
