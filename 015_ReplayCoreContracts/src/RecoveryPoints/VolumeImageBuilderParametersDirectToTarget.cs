/*
 * Extends VolumeImageBuilderParameters with the transfer session, O3EConnectionParameters, client
 * and cancellation settings used to build a volume image by direct-to-target transfer; holds data
 * only.
 */
using System;
using System.Threading;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.RecoveryPoints
{
	public class VolumeImageBuilderParametersDirectToTarget : VolumeImageBuilderParameters
	{
		public Guid TransferSessionId { get; set; }

		public O3EConnectionParameters ConnectionParameters { get; set; }

		public string VolumeName { get; set; }

		public IBitmap Bitmap { get; set; }

		public CancellationToken CancellationToken { get; set; }

		public IDirectToTargetTransferAgentClient TransferAgentClient { get; set; }
		/// <summary>
		/// Unsigned, so it cannot be negative; it starts at zero when unset.
		/// </summary>
		public uint ParallelWrites { get; set; }
	}
}
