/*
 * Carries out the partitioning that a request describes and returns a response.
 */
using System.ComponentModel.Composition;
using Replay.Agent.Contracts.Rollback;

namespace Replay.Agent.Implementation.Rollback
{
	public interface IPartitioner
	{
		PartitionResponse ExecutePartitioning(PartitionRequest request);
	}
}
