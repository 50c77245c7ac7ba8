using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Replication.Jobs
{
    /// <summary>
    /// Request data used to start <see cref="Core.Jobs.ReplicationTransferJob"/>
    /// </summary>
    [DataContract(Name = "replicationTransferJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ReplicationTransferJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// The image list has no DataMember, so only settings reach the peer and the list stays in
        /// process.
        /// </summary>
        public ReplicationTransferJobRequest()
        {
            this.VolumeImagesToTransfer = new List<string>();
        }

        /// <summary>
        /// Identifies the slave core that receives the images.
        /// </summary>
        [DataMember(Name = "slaveCoreId")]
        public Guid SlaveCoreId { get; set; }

        /// <summary>
        /// Gets or sets the recovery images to be transferred paired with the points for which they are snapshot.
        /// </summary>
        public IList<string> VolumeImagesToTransfer { get; set; }

        /// <summary>
        /// Gets or sets the number of parallel pipelines.
        /// </summary>
        /// <value>
        /// The number of parallel pipelines.
        /// </value>
        [DataMember(Name = "numberParallelPipelines")]
        public uint NumberParallelPipelines { get; set; }

        /// <summary>
        /// Gets or sets the transfer speed limit.
        /// </summary>
        /// <value>
        /// The transfer speed limit.
        /// </value>
        [DataMember(Name = "transferSpeedLimit")]
        public UInt64 MaxTransferSpeed { get; set; }

        /// <summary>
        /// Gets or sets the session timeout.
        /// </summary>
        /// <value>
        /// The session timeout.
        /// </value>
        [DataMember(Name = "sessionTimeout")]
        public TimeSpan SessionTimeout { get; set; }

        /// <summary>
        /// Kept only for compatibility with old payloads.
        /// </summary>
        [DataMember(Name = "replicationMode")]
        [Obsolete("Left for compatibility.")]
        public ReplicationMode ReplicationMode { get; set; }
    }
}
