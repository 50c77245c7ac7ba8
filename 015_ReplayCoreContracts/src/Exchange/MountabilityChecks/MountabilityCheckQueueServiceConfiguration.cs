using System;

using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Exchange.MountabilityChecks
{
    /// <summary>
    /// Caps how many mountability entries may wait in the queue.
    /// </summary>
    [Serializable]
    [DataContract(Name = "mountabilityConfiguration", Namespace = O3Namespace.Management.Api._2010._05)]
    public class MountabilityCheckQueueServiceConfiguration
    {
        public MountabilityCheckQueueServiceConfiguration()
        {
            // Default cap of 50 queued entries; zero is accepted by the type.
            MaxQueueSize = 50; 
        }

        /// <summary>
        /// Gets or sets the max queue size for queued mountability entries.
        /// </summary>
        [DataMember(Name = "maxQueueSize")]
        public uint MaxQueueSize { get; set; }
    }
}
