/*
 * Read-only map of agents keyed by Guid, with extra lookups by display name, by host name with an
 * optional filter, and by host URI.
 */
using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Agents
{
	public interface IAgentsDictionary<T> : IReadOnlyDictionary<Guid, T> where T : IAgent
	{
		T FindByDisplayName(string displayName);

		T FindByHostName(string hostName, Predicate<T> predicate = null);

		T FindByHostUri(Uri uri);
	}
}
