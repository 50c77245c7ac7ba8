/*
 * Extends VolumeImageBuilderParameters with the transfer session, connection, client and
 * cancellation settings used when a volume image is built through a cloud transfer; it holds data
 * only.
 */
using System;
using System.Threading;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.RecoveryPoints
{
	public class CloudVolumeImageBuilderParameters : VolumeImageBuilderParameters
	{
		public Guid TransferSessionId { get; set; }

		public CloudConnectionParameters ConnectionParameters { get; set; }

		public string DisplayName { get; set; }

		public string VolumeName { get; set; }

		public IBitmap Bitmap { get; set; }

		public CancellationToken CancellationToken { get; set; }

		public ICloudTransferAgentClient TransferAgentClient { get; set; }
		/// <summary>
		/// Unsigned, so it cannot be negative, and it starts at zero when left unset.
		/// </summary>
		public uint ParallelWrites { get; set; }
	}
}
