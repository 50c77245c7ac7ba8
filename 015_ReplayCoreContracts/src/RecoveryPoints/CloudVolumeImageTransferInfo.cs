/*
 * Plain holder tying a snapshot file name and its parent's file name to an agent, recovery point
 * and volume image.
 */
using System;

using Cloud.Common.Contracts.Storage;

namespace Replay.Core.Contracts.RecoveryPoints
{
	public class CloudVolumeImageTransferInfo
	{
		public Guid AgentId { get; set; }

		public RecoveryPointId RecoveryPointId { get; set; }

		public VolumeImageId VolumeImageId { get; set; }

		public string SnapshotFileName { get; set; }

		public string ParentSnapshotFileName { get; set; }
	}
}
