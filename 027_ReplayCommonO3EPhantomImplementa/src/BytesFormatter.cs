/*
 * Turns a byte count into a short text in the largest unit, from TB down to bytes, that the count
 * exceeds, with up to two decimals in invariant culture; for example, 1536 gives "1.5 KB".
 */
using System;
using System.Globalization;

namespace Replay.Common.O3E.Phantom.Implementation
{
    public static class BytesFormatter
    {
        public static string Format(ulong bytes)
        {
            return Format((long)bytes);
        }

        public static string Format(long bytes)
        {
            string[] sizeNames = { "TB", "GB", "MB", "KB", "Bytes" };
            long unitSize = (long)Math.Pow(1024, sizeNames.Length - 1);
            foreach (var sizeName in sizeNames)
            {
                // The test is strictly greater than, so exactly 1024 prints as "1024 Bytes".
                if (bytes > unitSize)
                    return string.Format(CultureInfo.InvariantCulture, "{0:##.##} {1}", decimal.Divide(bytes,
                        unitSize), sizeName);
                unitSize /= 1024;
            }
            return "0 Bytes";
        }
    }
}
