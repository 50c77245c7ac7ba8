/*
 * Declares the shared builder lifecycle: a disposable object with custom metadata, identified by
 * SnapshotIdentifier. Commit or Flush yields the resulting IO3EVolumeSnapshot, and
 * FlushAndMergeDataTo can fold its data into another builder.
 */
using System;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.Repositories;
using System.Threading;

namespace Replay.Core.Contracts.O3E.Phantom
{
	public interface IO3EVolumeSnapshotBuilderBase : ICustomMetadata, IDisposable
	{
		SnapshotIdentifier SnapshotIdentifier { get; }

		IO3EVolumeSnapshot Commit(CancellationToken cancellationToken);
		IO3EVolumeSnapshot Flush(CancellationToken cancellationToken);
		void FlushAndMergeDataTo(IO3EVolumeSnapshotBuilderBase other);
		IO3EVolumeSnapshotBuilderBase UnwrapDataBuilder();
	}
}
