/*
 * Adds to VolumeSnapshotBuilderParameters the same session, connection, bitmap, cancellation and
 * client settings that VolumeImageBuilderParametersDirectToTarget adds, so snapshot and image
 * builders get matching direct-to-target inputs.
 */
using System;
using System.Threading;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.RecoveryPoints
{
	public class VolumeSnapshotBuilderParametersDirectToTarget : VolumeSnapshotBuilderParameters
	{
		public Guid TransferSessionId { get; set; }

		public O3EConnectionParameters ConnectionParameters { get; set; }

		public string VolumeName { get; set; }

		public IBitmap Bitmap { get; set; }

		public CancellationToken CancellationToken { get; set; }

		public IDirectToTargetTransferAgentClient TransferAgentClient { get; set; }
		public uint ParallelWrites { get; set; }
	}
}
