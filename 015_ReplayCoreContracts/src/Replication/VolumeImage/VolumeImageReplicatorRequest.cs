using System;
using System.Collections.Generic;

using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Replication.VolumeImage 
{
	/// <summary>
	/// Replicator request
	/// </summary>
	public class VolumeImageReplicatorRequest
	{
		/// <summary>
		/// Agent to replicate to
		/// </summary>
		public IRemoteReplicatedSlaveAgent RemoteReplicatedSlaveAgent { get; set; }

		/// <summary>
		/// Replication job id
		/// </summary>
		public Guid JobId { get; set; }

		/// <summary>
		/// Volume Image to replicate to
		/// </summary>
		public IEnumerable<IVolumeImage> VolumeImages { get; set; }

		/// <summary>
		/// Number of parallel pipelines to run
		/// </summary>
		public uint NumberParallelPipelines { get; set; }

		/// <summary>
		/// Session timeout
		/// </summary>
		public TimeSpan SessionTimeout { get; set; }

		/// <summary>
		/// Max transfer speed in bytes per second
		/// </summary>
		public ulong MaxTransferSpeed { get; set; }
	}
}
