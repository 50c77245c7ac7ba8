/*
 * Holds a byte total and formats counts as readable sizes in binary units. FormatInternal picks
 * the largest unit, from bytes up to petabytes in steps of 1024, that the count reaches.
 * FormatRatio then divides by that unit and prints up to two decimals in invariant culture,
 * followed by a localized suffix. Equality and hashing depend only on Bytes.
 */
using System;
using System.Globalization;
using Replay.Common.Containers.Implementation.Resources;
using static System.Math;

namespace Replay.Common.Containers.Implementation.Buffers
{
    public struct ByteCount
    {
        private const ulong Kilobytes = 1024UL;
        private const ulong Megabytes = Kilobytes * 1024;
        private const ulong Gigabytes = Megabytes * 1024;
        private const ulong Terabytes = Gigabytes * 1024;
        private const ulong Petabytes = Terabytes * 1024;

        public ByteCount(ulong bytes)
            : this()
        {
            Bytes = bytes;
        }

        public ByteCount(long bytes)
            : this((ulong)bytes)
        {}

        public ulong Bytes { get; set; }

        public override bool Equals(object obj)
        {
            return obj is ByteCount && this == (ByteCount)obj;
        }

        public override int GetHashCode()
        {
            return Bytes.GetHashCode();
        }

        public static bool operator ==(ByteCount left, ByteCount right)
        {
            return left.Bytes == right.Bytes;
        }

        public static bool operator !=(ByteCount left, ByteCount right)
        {
            return left.Bytes != right.Bytes;
        }

        /// <summary>
        /// The signed and 32-bit overloads widen to ulong and share one formatting path.
        /// </summary>
        public static string Format(int count)
        {
            return Format((ulong)count);
        }

        public static string Format(uint count)
        {
            return Format((ulong)count);
        }

        public static string Format(long count)
        {
            return Format((ulong)count);
        }

        public static string Format(ulong count)
        {
            return FormatInternal(count);
        }

        public static string FormatRoundDown(ulong count)
        {
            return FormatInternal(count, true);
        }

        /// <summary>
        /// Example: 1536 is not below 1024 but is below 1048576, so it is divided by Kilobytes,
        /// which gives 1.5 with the Kb suffix.
        /// </summary>
        private static string FormatInternal(ulong count, bool roundDown = false)
        {
            if (count < Kilobytes)
                return FormatRatio(count, 1, ContainersImplementationLocalization.Bytes, roundDown);
            
            if (count < Megabytes)
                return FormatRatio(count, Kilobytes, ContainersImplementationLocalization.Kb, roundDown);
            
            if (count < Gigabytes)
                return FormatRatio(count, Megabytes, ContainersImplementationLocalization.Mb, roundDown);
            
            if (count < Terabytes)
                return FormatRatio(count, Gigabytes, ContainersImplementationLocalization.Gb, roundDown);
            
            if (count < Petabytes)
                return FormatRatio(count, Terabytes, ContainersImplementationLocalization.Tb, roundDown);
            
            return FormatRatio(count, Petabytes, ContainersImplementationLocalization.Pb, roundDown);
        }

        private static string FormatRatio(ulong count, ulong units, string unitsSuffix, bool roundDown)
        {
            var value = (double)count/units;

            if (roundDown)
            {
                // Truncates to two decimals before formatting, so the rounding done by the 0.##
                // pattern cannot round up: 1.999 prints as 1.99 instead of 2.
                value = Floor(value*100)/100;
            }

            // The 0.## pattern drops trailing zeros, so 1.50 prints as 1.5 and 2.00 as 2.
            return string.Format(CultureInfo.InvariantCulture, "{0:0.##} {1}", value, unitsSuffix);
        }
    }
}
