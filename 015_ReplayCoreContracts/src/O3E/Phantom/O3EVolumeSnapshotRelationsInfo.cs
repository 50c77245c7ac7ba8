/*
 * Plain holder of one snapshot's identifier and directory, the previous and rolled-back snapshots
 * as Replay and O3E see them, a scid, its incomplete flags and an incremental flag.
 */
using Replay.Common.O3E.Phantom.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom
{
	public class O3EVolumeSnapshotRelationsInfo
	{
		/// <summary>
		/// IncompleteInfo starts as an instance with every flag false, so it can be read without a
		/// null check until someone replaces it.
		/// </summary>
		public O3EVolumeSnapshotRelationsInfo()
		{
			IncompleteInfo = new O3EVolumeSnapshotIncompleteInfo();
		}

		public SnapshotIdentifier SnapshotIdentifier { get; set; }
		public IO3EDirectory SnapshotDirectory { get; set; }

		public SnapshotIdentifier PreviousSnapshotNameAccordingToReplay { get; set; }
		public SnapshotIdentifier PreviousSnapshotNameAccordingToO3E { get; set; }

		public SnapshotIdentifier RolledBackSnapshotNameAccordingToO3E { get; set; }
		public ulong RolledBackSnapshotScid { get; set; }

		public O3EVolumeSnapshotIncompleteInfo IncompleteInfo { get; set; }

		public bool Incremental { get; set; }
	}
}
