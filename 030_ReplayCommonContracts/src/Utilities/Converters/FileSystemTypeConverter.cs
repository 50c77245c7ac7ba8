using System;
using System.Collections.Generic;
using System.Linq;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Utilities.Converters
{
    public static class FileSystemTypeConverter
    {
        /// <summary>
        /// The names match the enum member names. Each type maps to a single name, so the reverse
        /// lookup finds at most one match.
        /// </summary>
        private static readonly IDictionary<FileSystemType, String> _converterDictionary =
            new Dictionary<FileSystemType, String>
                {
                    { FileSystemType.NTFS, "NTFS" },
                    { FileSystemType.FAT16, "FAT16" },
                    { FileSystemType.FAT32, "FAT32" },
                    { FileSystemType.ReFS, "ReFS" },
                    { FileSystemType.ext2, "ext2" },
                    { FileSystemType.ext3, "ext3" },
                    { FileSystemType.ext4, "ext4" },
                    { FileSystemType.xfs, "xfs" },
                    { FileSystemType.XVD, "XVD" },
                    { FileSystemType.exFAT, "exFAT" },
                    { FileSystemType.vfat, "vfat" },
                    { FileSystemType.swap, "swap" },
                    { FileSystemType.btrfs, "btrfs" },
                    { FileSystemType.MAFS, "MAFS" },
                    { FileSystemType.CSVFS, "CSVFS" },
                    { FileSystemType.raw, "raw" },
                };

        public static FileSystemType ToFileSystemType(String name)
        {
            // Null and empty names both map to Unknown.
            if (string.IsNullOrEmpty(name))
            {
                return FileSystemType.Unknown;
            }

            // Matching ignores case, so "ntfs" and "NTFS" give the same type.
            String nameToUpper = name.ToUpperInvariant();
            // DefaultIfEmpty makes a name with no match return Unknown instead of throwing.
            return
                _converterDictionary
                    .Where(x => x.Value.ToUpperInvariant() == nameToUpper)
                    .Select(x => x.Key)
                    .DefaultIfEmpty(FileSystemType.Unknown)
                    .First();

        }

        public static String ToFileSystemName(FileSystemType type)
        {
            // Unknown, and any type without an entry, map to an empty string rather than throwing.
            if (type == FileSystemType.Unknown ||
                !_converterDictionary.ContainsKey(type))
            {
                return String.Empty;
            }
            return _converterDictionary[type];
        }
    }
}
