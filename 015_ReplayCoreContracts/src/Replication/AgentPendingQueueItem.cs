/*
 * Describes one entry waiting in the replication pending queue: an agent, the slave core it goes
 * to, and the options for that run (priority, cancellation token, stream limit, retry count,
 * forced flags and forced volume image ids). An entry's identity is only the pair of AgentId and
 * SlaveCoreId: the operators, both Equals overloads and GetHashCode all ignore the other fields.
 * So two entries for the same agent and core with different priorities or retry counts compare
 * equal and hash alike.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// The metadata that is held by the pending queue.
    /// </summary>
    public class AgentPendingQueueItem
    {
        /// <summary>
        /// Forwards to the full constructor with CancellationToken.None, so an entry built this way
        /// cannot be cancelled through its token.
        /// </summary>
        public AgentPendingQueueItem(AgentReplicationPriority priority, Guid agentId, Guid slaveCoreId, uint maxParallelStreams, int retryCount, bool isForced = false, bool forceFixOrphans = false, IEnumerable<string> forcedVolumeImageIds = null) :
            this(priority, agentId, slaveCoreId, CancellationToken.None, maxParallelStreams, retryCount, isForced, forceFixOrphans, forcedVolumeImageIds)
        {
        }

        public AgentPendingQueueItem(AgentReplicationPriority priority, Guid agentId, Guid slaveCoreId, CancellationToken token, uint maxParallelStreams, int retryCount, bool isForced, bool forceFixOrphans, IEnumerable<string> forcedVolumeImageIds)
        {
            Priority = priority;
            AgentId = agentId;
            SlaveCoreId = slaveCoreId;
            Token = token;
            MaxParallelStreams = maxParallelStreams;
            RetryCount = retryCount;
            IsForced = isForced;
            ForceFixOrphans = forceFixOrphans;
            ForcedVolumeImageIds = forcedVolumeImageIds;
        }

        public AgentReplicationPriority Priority { get; set; }
        public Guid AgentId { get; set; }
        public Guid SlaveCoreId { get; set; }
        public CancellationToken Token { get; set; }
        public uint MaxParallelStreams { get; set; }
        public int RetryCount { get; set; }
        public bool IsForced { get; set; }
        public bool ForceFixOrphans { get; set; }
        public IEnumerable<string> ForcedVolumeImageIds { get; set; }

        /// <summary>
        /// Reference equality is checked first, so two null operands give true. Exactly one null
        /// operand gives false before any property is read.
        /// </summary>
        public static bool operator ==(AgentPendingQueueItem left, AgentPendingQueueItem right)
        {
            if (ReferenceEquals(left, right)) return true;

            if (ReferenceEquals(left, null) ||
                    ReferenceEquals(right, null)) return false;

            return left.AgentId == right.AgentId &&
                   left.SlaveCoreId == right.SlaveCoreId;
        }

        public static bool operator !=(AgentPendingQueueItem left, AgentPendingQueueItem right)
        {
            return !(left == right);
        }

        /// <summary>
        /// For a non-null argument this gives the same answer as the == operator, comparing only
        /// AgentId and SlaveCoreId.
        /// </summary>
        public bool Equals(AgentPendingQueueItem other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;

            //priority not important for equality. if agent id and core id is same
            if (other.AgentId.Equals(AgentId))
            {
                return other.SlaveCoreId.Equals(SlaveCoreId);
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            return this == (AgentPendingQueueItem)obj;
        }

        /// <summary>
        /// Both Guid hashes are XORed, which agrees with equality because the same two fields
        /// decide it. Keep AgentId and SlaveCoreId unchanged while an entry sits in a hash set or
        /// dictionary key, because its hash is computed from them.
        /// </summary>
        public override int GetHashCode()
        {
            return AgentId.GetHashCode() ^ SlaveCoreId.GetHashCode();
        }
    }
}
