/*
 * Holds an immutable span made of a long offset and a count, prints it as "[offset:+count]", and
 * compares two spans by value.
 */
using System;
using System.Globalization;

namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public class Range: IEquatable<Range>
    {
        private readonly long _offset;
        private readonly long _count;

        public Range(long offset, long count)
        {
            _offset = offset;
            _count = count;
        }

        public long Offset
        {
            get
            {
                return _offset;
            }
        }

        public long Count
        {
            get
            {
                return _count;
            }
        }
        
        public override string ToString()
        {
            // Invariant culture keeps the numbers free of locale formatting; for example, offset
            // 512 and count 4096 print as "[512:+4096]".
            return string.Format(CultureInfo.InvariantCulture, "[{0}:+{1}]", _offset, _count);
        }

        public bool Equals(Range other)
        {
            if (other == null)
            {
                return false;
            }

            // Two spans are equal only when both offset and count match; a null other gives false
            // instead of throwing.
            return _offset.Equals(other.Offset) && _count.Equals(other._count);
        }
    }
}
