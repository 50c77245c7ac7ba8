/*
 * Declares one stored volume snapshot. It holds two separate chains of neighbours, one by Replay
 * order and one by O3E order, and a creation status. Callers use it to open readers or a
 * reader-writer, read allocated or changed block bitmaps, run asynchronous verification and delete
 * the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.O3E.Phantom.SnapshotMetadata;
using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.O3E.Phantom
{
	public interface IO3EVolumeSnapshot : ICustomMetadata
	{
		event Action<ulong, ulong> SnapshotSizeUpdated;

		O3EVolumeSnapshotStatus Status { get; }

		/// <summary>
		/// The Replay chain allows several next snapshots, while the O3E chain below exposes a
		/// single next snapshot.
		/// </summary>
		IO3EVolumeSnapshot PreviousSnapshotAccordingToReplay { get; }
		IEnumerable<IO3EVolumeSnapshot> NextSnapshotsAccordingToReplay { get; }

		IO3EVolumeSnapshot PreviousSnapshotAccordingToO3E { get; }
		IO3EVolumeSnapshot NextSnapshotAccordingToO3E { get; }

		O3EVolumeSnapshotSpecification Specification { get; }

		bool HasWritable { get; }

		O3ELinkage ReadO3ELinkage();

		/// <summary>
		/// mountFlags defaults to null, leaving the choice of flags to the implementation. The same
		/// applies to the two methods that follow.
		/// </summary>
		IO3EVolumeSnapshotReader StartReading(MountFlags? mountFlags = null);
		IO3EVolumeSnapshotReader StartReadingWithPreviousWrites(MountFlags? mountFlags = null);
		IO3EVolumeSnapshotReaderWriter StartWriting(MountFlags? mountFlags = null);
		void MarkExpired();
		void DeleteDirectory();
		void Delete();

		IBitmap GetAllocatedBlocks();
		/// <summary>
		/// includePreviousWrites selects whether previous writes count, matching the choice between
		/// StartReading and StartReadingWithPreviousWrites.
		/// </summary>
		IBitmap GetChangedBlocksSince(IO3EVolumeSnapshot snapshot, bool includePreviousWrites);

		Task StartIntegrityVerification(CancellationToken cancellationToken, ProgressCallback progress);
		Task StartDataReadVerification(CancellationToken cancellationToken, ProgressCallback progress);

		IEnumerable<string> ReadCustomMetadataKeys();
	}
}
