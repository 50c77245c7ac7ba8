/*
 * An O3E connection hands out one data writer per volume transfer and can clean up after a failed
 * transfer. Each writer writes buffers at offsets, flushes, and exposes Bitmap and
 * SnapshotFileScid.
 */
using System;
using System.ComponentModel.Composition;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Agent.Implementation.Transfer
{
	public interface IO3EConnection : IDisposable
	{
		IO3EAgentSnapshotDataWriter CreateDataWriter(Agent.Contracts.Transfer.O3EVolumeTransferParameters transferInfo);
		void CleanupFailedTransfer();
	}

	public interface IO3EAgentSnapshotDataWriter : IDisposable
	{
		IBitmap Bitmap { get; }
		UInt64 SnapshotFileScid { get; }

		void Write(IBuffer<Byte> data, UInt64 offset, UInt32 length);

		void Flush();
	}
}
