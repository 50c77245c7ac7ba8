using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Settings;

namespace Replay.Core.Contracts.Rollup
{
    /// <summary>
    /// Represents object with parameters to rollup agent volumes.
    /// </summary>
    [DataContract(Name = "agentRollupJobRequest")]
    public class AgentRollupJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// The agent
        /// </summary>
        public IAgent Agent { get; set; }

        /// <summary>
        /// Gets or sets the recovery points retention.
        /// </summary>
        /// <value>
        /// The recovery points retention.
        /// </value>
        public RetentionPolicy RetentionPolicy { get; set; }

        /// <summary>
        /// Gets or sets the upper bound time of the last recovery point to be scanned for rollup 
        /// </summary>
        public DateTime AgentRollupUpperBoundTime { get; set; }
    }
}
