/*
 * Converts between FileSystemType values and file system name strings in both directions, using
 * one static dictionary. The name-to-type lookup ignores case, so "NTFS" and "ntfs" both give
 * Ntfs. Null, empty or unmatched names give Unknown. The type-to-name lookup returns the
 * dictionary's own spelling, or an empty string for Unknown or any type without an entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Utilities.Converters
{
    public static class FileSystemTypeConverter
    {
        /// <summary>
        /// The names are the file systems' own names. Each type maps to a single name, so the
        /// reverse lookup finds at most one match.
        /// </summary>
        private static readonly IDictionary<FileSystemType, String> _converterDictionary =
            new Dictionary<FileSystemType, String>
                {
                    { FileSystemType.Ntfs, "NTFS" },
                    { FileSystemType.Fat16, "FAT16" },
                    { FileSystemType.Fat32, "FAT32" },
                    { FileSystemType.ReFs, "ReFS" },
                    { FileSystemType.Ext2, "ext2" },
                    { FileSystemType.Ext3, "ext3" },
                    { FileSystemType.Ext4, "ext4" },
                    { FileSystemType.Xfs, "xfs" },
                    { FileSystemType.Xvd, "XVD" },
                    { FileSystemType.Exfat, "exFAT" },
                    { FileSystemType.Vfat, "vfat" },
                    { FileSystemType.Swap, "swap" },
                    { FileSystemType.Btrfs, "btrfs" },
                    { FileSystemType.Mafs, "MAFS" },
                    { FileSystemType.Csvfs, "CSVFS" },
                    { FileSystemType.Raw, "raw" },
                    { FileSystemType.F2fs, "f2fs" },
                };

        public static FileSystemType ToFileSystemType(this String name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return FileSystemType.Unknown;
            }

            // Both sides are upper-cased with the invariant culture, so "Ext4" becomes "EXT4" and
            // matches the "ext4" entry.
            String nameToUpper = name.ToUpperInvariant();
            // Scans every entry in turn. DefaultIfEmpty makes First return Unknown instead of
            // throwing when nothing matches.
            return
                _converterDictionary
                    .Where(x => x.Value.ToUpperInvariant() == nameToUpper)
                    .Select(x => x.Key)
                    .DefaultIfEmpty(FileSystemType.Unknown)
                    .First();

        }

        public static String ToFileSystemName(this FileSystemType type)
        {
            // Unknown has no entry in the dictionary. The ContainsKey check keeps the indexer
            // below from throwing on a missing key.
            if (type == FileSystemType.Unknown ||
                !_converterDictionary.ContainsKey(type))
            {
                return String.Empty;
            }
            return _converterDictionary[type];
        }
    }
}
