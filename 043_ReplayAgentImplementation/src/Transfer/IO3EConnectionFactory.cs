/*
 * Opens an O3E connection from its connection parameters.
 */
using System.ComponentModel.Composition;
using Replay.Agent.Contracts.Transfer;

namespace Replay.Agent.Implementation.Transfer
{
	public interface IO3EConnectionFactory
	{
		IO3EConnection Create(O3EConnectionParameters connectionParameters);
	}
}
