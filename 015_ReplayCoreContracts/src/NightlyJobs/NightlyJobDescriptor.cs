/*
 * Immutable description of a custom nightly job. It bundles the delegate that runs the job, an
 * agent selector, a configuration getter and setter, a run priority, and the job Ids it covers.
 * Three flags say whether the job has per-agent settings, additional agent settings or background
 * jobs. Every value is supplied once through the constructor and is read through private-set
 * properties.
 */
using System.Collections.Generic;

namespace Replay.Core.Contracts.NightlyJobs
{
	/// <summary>
	/// Describes a custom nightly job.
	/// </summary>
	public class NightlyJobDescriptor
	{
		public NightlyJobDescriptor(
			NightlyJobMethod nightlyJobMethod,
			NightlyJobAgentsSelector agentsSelector,
			JobConfigurationGetter getter,
			JobConfigurationSetter setter,
			NightlyJobPriority priority,
			IEnumerable<NightlyJobId> ids,
			bool hasAgentsSettings,
			bool hasAdditionalAgentSettings,
			bool hasBackgroundJobs)
		{
			NightlyJobMethod = nightlyJobMethod;
			AgentsSelector = agentsSelector;
			ConfigurationGetter = getter;
			ConfigurationSetter = setter;
			RunPriority = priority;
			// The Ids are placed in a NightlyJobIdCollection, so Ids always has that collection
			// type whatever sequence the caller passed in.
			Ids = new NightlyJobIdCollection(ids);
			HasAgentsSettings = hasAgentsSettings;
			HasAdditionalAgentSettings = hasAdditionalAgentSettings;
			HasBackgroundJobs = hasBackgroundJobs;
		}

		public NightlyJobMethod NightlyJobMethod { get; private set; }

		public NightlyJobAgentsSelector AgentsSelector { get; private set; }

		public JobConfigurationGetter ConfigurationGetter { get; private set; }

		public JobConfigurationSetter ConfigurationSetter { get; private set; }

		public bool HasBackgroundJobs { get; private set; }

		public NightlyJobPriority RunPriority { get; private set; }

		public NightlyJobIdCollection Ids { get; private set; }

		public bool HasAgentsSettings { get; private set; }

		public bool HasAdditionalAgentSettings { get; private set; }
	}
}
