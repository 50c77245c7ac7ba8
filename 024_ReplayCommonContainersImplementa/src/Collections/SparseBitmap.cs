namespace Replay.Common.Containers.Implementation.Collections
{
    using Replay.Common.Containers.Contracts.Collections;

    /// <summary>
    /// Bit map that can also find the extent of set bits that covers an index.
    /// </summary>
    public class SparseBitmap : Bitmap, ISparseBitmap
    {
        public SparseBitmap(ulong capacity)
            : base(capacity)
        {
        }

        public SparseBitmap(ulong capacity, uint blockSize)
            : base(capacity, blockSize)
        {
        }

        /// <summary>
        /// <see cref="ISparseBitmap" />
        /// </summary>
        public bool TryGetExtentForIndex(ulong index, out IndexLengthPair extent)
        {
            extent = null;
            if (index >= Count || !GetAt(index))
            {
                return false;
            }

            var start = index;
            while (start > 0 && GetAt(start - 1))
            {
                start--;
            }

            extent = new IndexLengthPair { Index = start, Length = CountContiguousSetBits(start) };
            return true;
        }
    }
}
