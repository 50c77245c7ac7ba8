/*
 * Event arguments that hand a sequence of agents to handlers; the sequence reference is stored as
 * passed.
 */
using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Agents
{
	public class AgentsEventArgs : EventArgs
	{
		public AgentsEventArgs(IEnumerable<IAgent> agents)
		{
			Agents = agents;
		}

		public IEnumerable<IAgent> Agents { get; private set; }
	}
}
