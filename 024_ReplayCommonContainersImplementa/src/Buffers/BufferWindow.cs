/*
 * Presents a byte range of another untyped buffer as a buffer of its own, with Ptr advanced offset
 * bytes from the owner's pointer and Size set to count. For example, offset 16 and count 32 pass
 * on a 64-byte owner because 48 is not above 64. Disposing the window disposes the owner only when
 * takeOwnership was set.
 */
using System;
using Replay.Common.Containers.Implementation.Resources;

namespace Replay.Common.Containers.Implementation.Buffers
{
    internal sealed class BufferWindow : Contracts.Buffers.IBuffer
    {
        private readonly Contracts.Buffers.IBuffer _owner;
        private readonly bool _takeOwnership;

        public BufferWindow(Contracts.Buffers.IBuffer owner, int offset, int count, bool takeOwnership)
        {
            if (owner == null)
                throw new ArgumentNullException("owner", Buffers.BufferExtensions.ArgumentNullExceptionMessage);

            if (offset < 0)
                throw new ArgumentOutOfRangeException("offset", Buffers.BufferExtensions.ArgumentOutOfRangeExceptionMessage);

            if (offset + count > owner.Size)
                throw new ArgumentException(ContainersImplementationLocalization.CombinationOfByteLengthAndByteOffsetExceedsTheLengthOfTheBuffer);

            _owner = owner;
            _takeOwnership = takeOwnership;

            Ptr = IntPtr.Add(owner.Ptr, offset);
            Size = count;
        }

        public IntPtr Ptr { get; private set; }

        public int Size { get; private set; }
        

        public void Dispose()
        {
            if (_takeOwnership)
                _owner.Dispose();
        }
    }
}
