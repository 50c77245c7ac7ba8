/*
 * Lists mount points through LinuxMountPoint and reads attribute files under a directory,
 * returning their trimmed text.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Replay.Common.Implementation.Win32Api
{
    public class LinuxUtil
    {
        public List<LinuxMountPoint> GetMountPoints()
        {
            return LinuxMountPoint.GetMountPoints();
        }
    }

    public static class SysFs
    {
        public static string[] GetFileValues(string directory, string attributeFile)
        {
            var filePath = Path.Combine(directory, attributeFile);
            if (File.Exists(filePath))
            {
                var lines = File.ReadAllLines(filePath);
                for (var i = 0; i < lines.Length; i++) lines[i] = lines[i]?.Trim();
                return lines;
            }

            // A missing file gives an empty array, not null, so callers can loop without a null
            // check.
            return new string[0];
        }

        public static string GetAttributeValue(string directory, string attributeFile)
        {
            var filePath = Path.Combine(directory, attributeFile);
            if (File.Exists(filePath))
            {
                // Trimming drops a trailing newline, so file content such as "512\n" parses as
                // 512.
                return File.ReadAllText(filePath).Trim();
            }

            // A missing file gives an empty string, on which a call such as ulong.TryParse fails
            // instead of throwing.
            return string.Empty;
        }
    }
}
