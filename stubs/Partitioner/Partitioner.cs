// Stand-in for the partitioning of the machine's block devices (hardware this machine lacks for the agent): refuses every request.
using System;
using Replay.Agent.Contracts.Rollback;

namespace Replay.Agent.Implementation.Rollback
{
    public class Partitioner : IPartitioner
    {
        public PartitionResponse ExecutePartitioning(PartitionRequest request)
        {
            throw new NotSupportedException("Partitioning needs block devices that this machine does not give the agent.");
        }
    }
}
