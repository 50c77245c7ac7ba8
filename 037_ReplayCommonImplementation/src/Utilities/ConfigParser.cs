using System;
using System.Collections.Generic;
using System.IO;

namespace Replay.Common.Implementation.Utilities
{
    /// <summary>
    /// Reads a configuration file of "key = value" lines; blank lines and lines starting with '#'
    /// or ';' are skipped, and quotes around a value are removed.
    /// </summary>
    public sealed class ConfigParser : IDisposable
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.Ordinal);

        public ConfigParser(string path)
        {
            foreach (var rawLine in File.ReadAllLines(path))
            {
                var line = rawLine.Trim();
                int separator = line.IndexOf('=');
                if (line.Length == 0 || line[0] == '#' || line[0] == ';' || separator <= 0)
                {
                    continue;
                }

                _values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim().Trim('"');
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException when the file has no such key.
        /// </summary>
        public string GetStringValue(string key)
        {
            string value;
            if (!_values.TryGetValue(key, out value))
            {
                throw new KeyNotFoundException(key);
            }

            return value;
        }

        public void Dispose()
        {
            _values.Clear();
        }
    }
}
