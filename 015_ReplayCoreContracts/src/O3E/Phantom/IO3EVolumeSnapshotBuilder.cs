/*
 * Extends the builder base with two Write overloads, an untyped buffer and a byte buffer, each
 * placed at an offset and length.
 */
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent.O3E.Phantom;

namespace Replay.Core.Contracts.O3E.Phantom
{
	public interface IO3EVolumeSnapshotBuilder : IO3EVolumeSnapshotBuilderBase
	{
		void Write(IBuffer buffer, ulong offset, ulong length);
		void Write(IBuffer<byte> buffer, ulong offset, ulong length);
	}
}
