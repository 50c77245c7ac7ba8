/*
 * Views a range of another typed buffer: Block is the same array, StartingOffset adds this view's
 * offset to the underlying one, and Length is the size of the range. The constructor checks that
 * both the offset and the offset plus length fit within the underlying Length. Dispose passes
 * through to the underlying buffer only when ownBuffer was set.
 */
using System;
using Replay.Common.Containers.Implementation.Resources;

// ReSharper disable once CheckNamespace
namespace Replay.Common.Containers.Implementation.Buffers
{
    public sealed class SubsetBuffer<T> : Contracts.Buffers.IBuffer<T> where T : struct
    {
        private readonly uint _offsetIntoUnderlyingBuffer;
        private readonly uint _length;
        private readonly bool _ownBuffer;
        private Contracts.Buffers.IBuffer<T> _underlyingBuffer;

        public SubsetBuffer(Contracts.Buffers.IBuffer<T> underlyingBuffer, uint offsetIntoUnderlyingBuffer, uint length, bool ownBuffer)
        {
            if (underlyingBuffer == null)
                throw new ArgumentNullException("underlyingBuffer");

            if(offsetIntoUnderlyingBuffer > underlyingBuffer.Length)
                throw new ArgumentOutOfRangeException("offsetIntoUnderlyingBuffer", offsetIntoUnderlyingBuffer, ContainersImplementationLocalization.OffsetIntoUnderlyingBufferIsPastTheEndOfTheBuffer);

            if(offsetIntoUnderlyingBuffer + length > underlyingBuffer.Length)
                throw new ArgumentOutOfRangeException("length", length, ContainersImplementationLocalization.LengthIsPastTheEndOfTheBuffer);

            _underlyingBuffer = underlyingBuffer;
            _offsetIntoUnderlyingBuffer = offsetIntoUnderlyingBuffer;
            _length = length;
            _ownBuffer = ownBuffer;
        }

        public Contracts.Buffers.IBuffer<T> UnderlyingBuffer { get { return _underlyingBuffer; } }

        public T[] Block { get { return _underlyingBuffer.Block; } }
        /// <summary>
        /// Offsets stack: a view at 3 over a buffer that starts at 5 begins at element 8 of Block.
        /// </summary>
        public uint StartingOffset { get { return _underlyingBuffer.StartingOffset + _offsetIntoUnderlyingBuffer; } }
        public uint Length { get { return _length; } }

        /// <summary>
        /// Drops the reference to the underlying buffer; UnderlyingBuffer then returns null.
        /// </summary>
        public void Detach()
        {
            _underlyingBuffer = null;
        }

        public void Dispose()
        {
            if(_ownBuffer)
                _underlyingBuffer.Dispose();
        }
    }
}
