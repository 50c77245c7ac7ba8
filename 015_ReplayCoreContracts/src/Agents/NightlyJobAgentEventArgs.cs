/*
 * Event arguments naming a protected agent and whether the event comes from a nightly job. Both
 * properties have public setters.
 */
using System;

namespace Replay.Core.Contracts.Agents
{
	public class NightlyJobAgentEventArgs : EventArgs
	{
		public NightlyJobAgentEventArgs(IProtectedAgent agent, bool isNightlyJob)
		{
			Agent = agent;
			IsNightlyJob = isNightlyJob;
		}

		public IProtectedAgent Agent { get; set; }

		public bool IsNightlyJob { get; set; }
	}
}
