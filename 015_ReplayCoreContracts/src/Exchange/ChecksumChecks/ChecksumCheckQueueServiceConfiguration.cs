using System;

using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Exchange.ChecksumChecks
{
    [Serializable]
    [DataContract(Name = "checksumCheckConfiguration", Namespace = O3Namespace.Management.Api._2010._05)]
    public class ChecksumCheckQueueServiceConfiguration
    {
        /// <summary>
        /// Caps how many checksum entries may wait in the queue.
        /// </summary>
        public ChecksumCheckQueueServiceConfiguration()
        {
            // Default cap of 50 queued entries; zero is accepted by the type.
            MaxQueueSize = 50; 
        }

        /// <summary>
        /// Gets or sets the max queue size for queued checksum entries.
        /// </summary>
        [DataMember(Name = "maxQueueSize")]
        public uint MaxQueueSize { get; set; }
    }
}
