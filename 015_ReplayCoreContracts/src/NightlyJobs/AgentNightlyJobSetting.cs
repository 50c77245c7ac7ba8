/*
 * Serializable on/off switch for one nightly job on one agent, identified by its agent Id.
 */
using System;

namespace Replay.Core.Contracts.NightlyJobs
{
	[Serializable]
	public class AgentNightlyJobSetting
	{
		public Guid AgentId { get; set; }

		public bool IsEnabled { get; set; }
	}
}
