/*
 * Event arguments that carry a single agent group to the handlers of group events.
 */
using System;

namespace Replay.Core.Contracts.Agents.Groups
{
	public class AgentsGroupEventArgs : EventArgs
	{
		public AgentsGroupEventArgs(IAgentsGroup group)
		{
			Group = group;
		}

		public IAgentsGroup Group { get; private set; }
	}
}
