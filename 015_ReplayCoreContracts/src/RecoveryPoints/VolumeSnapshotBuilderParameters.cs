/*
 * Holds the settings a volume snapshot builder reads through IVolumeBuilderParameters; it has no
 * behavior, and its direct-to-target subclass adds the transfer settings.
 */
using System;

namespace Replay.Core.Contracts.RecoveryPoints
{
	public class VolumeSnapshotBuilderParameters : IVolumeBuilderParameters
	{
		public String EncryptionKeyId { get; set; }
		public Guid AgentId { get; set; }
		public String AgentDisplayName { get; set; }
		public VolumeImageHeader Header { get; set; }
		public Boolean EnableDedupe { get; set; }
		public Boolean EnableCompression { get; set; }
		public UInt64 TotalCapacity { get; set; }
		public UInt64 ImageSize { get; set; }
		public bool UsePreviousBuilder { get; set; }
		public bool IsSynthetic { get; set; }
	}
}
