/*
 * Formats a byte count using the largest of TB, GB, MB or KB that it reaches, in steps of 1024, or
 * else in Bytes. For example, 1536 gives "1.5 KB" and 1023 gives "1023 Bytes", while zero or
 * negative input gives "0 Bytes".
 */
using System;
using System.Globalization;

namespace Replay.Common.Implementation.Utilities
{
    public static class BytesFormatter
    {
        public static string Format(UInt64 bytes)
        {
            return Format((Int64) bytes);
        }

        public static string Format(Int64 bytes)
        {
            string[] Suffix = {"TB", "GB", "MB", "KB", "Bytes"}; //Longs run out around EB

            Int64 Divisor = Convert.ToInt64(Math.Pow(1024, Suffix.Length - 1));
            foreach (string Unit in Suffix)
            {
                if (bytes >= Divisor)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0:##.##} {1}", (decimal)bytes / Divisor, Unit);
                }

                Divisor /= 1024;
            }

            return "0 Bytes";
        }
    }
}
