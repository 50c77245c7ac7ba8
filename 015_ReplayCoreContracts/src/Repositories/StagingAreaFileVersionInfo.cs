using System;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Staging Area File Version Info contract.
    /// </summary>
    public struct StagingAreaFileVersionInfo
	{
        /// <summary>
        /// Gets or sets the agent id.
        /// </summary>
        public string AgentId { get; set; }

        /// <summary>
        /// Gets or sets the volume id.
        /// </summary>
        public string VolumeId { get; set; }

        /// <summary>
        /// Gets or sets the epoch number (version number).
        /// </summary>
        public UInt32 EpochNumber { get; set; } 

        /// <summary>
        /// Gets or sets the index file id.
        /// </summary>
        public UInt64 IndexFileId { get; set; }
	}
}
