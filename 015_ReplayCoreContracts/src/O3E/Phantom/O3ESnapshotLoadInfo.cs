/*
 * Plain holder, not a data contract, that bundles four things about one snapshot: its short
 * description, its specification, and its light and full volume image headers.
 */
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.O3E.Phantom.SnapshotMetadata;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.O3E.Phantom
{
	public class O3ESnapshotLoadInfo
	{
		public O3EVeryShortSnapshotDescription Description { get; set; }

		public O3EVolumeSnapshotSpecification Specification { get; set; }

		public VolumeImageHeaderLight HeaderLight { get; set; }

		public VolumeImageHeader Header {get; set; }
	}
}
