namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Paths on a repository device: segments separated by '/', rooted at "/".
    /// </summary>
    public static class O3EPath
    {
        public const char Separator = '/';

        public static IEnumerable<string> Split(string path)
        {
            return path.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static bool IsRoot(string path)
        {
            return path.Trim().Trim(Separator).Length == 0;
        }

        public static string Combine(string path, string name)
        {
            return path.TrimEnd(Separator) + Separator + name.TrimStart(Separator);
        }

        public static string GetNameFromFullPath(string path)
        {
            var trimmed = path.TrimEnd(Separator);
            return trimmed.Substring(trimmed.LastIndexOf(Separator) + 1);
        }

        /// <summary>
        /// The path without its last segment: "/" for a top-level path, empty for the root or for a
        /// bare name.
        /// </summary>
        public static string GetParent(string path)
        {
            var trimmed = path.TrimEnd(Separator);
            var index = trimmed.LastIndexOf(Separator);
            if (index < 0)
            {
                return string.Empty;
            }

            return index == 0 ? Separator.ToString() : trimmed.Substring(0, index);
        }
    }
}
