/*
 * Builds the on-disk layout of self-backups: base directory, then a directory per volume label,
 * then a directory per epoch holding snapshot.bin, bitmap.bin, snapshot-metadata.bin and
 * agent-metadata.bin. By default the label first has each character in UnallowedCharacters
 * replaced with "$", so it can serve as a directory name. Callers that already hold the converted
 * directory name pass replaceBadChars false, as the readers and the reader factory do.
 * SnapshotIdFromVolumeAndEpoch derives the int id that the writer stores and the incremental
 * reader uses as a key.
 */
using System.Globalization;
using System.IO;
using System.Linq;

namespace Replay.Agent.Implementation.Transfer.SelfBackup
{
    public static class SelfBackupPathHelper
    {
        /// <summary>
        /// Path separators and other characters that cannot appear in a directory name; each
        /// becomes "$".
        /// </summary>
        static readonly char[] UnallowedCharacters = { '/', '\\', '>', '<', '|', ':', '&' };

        public static string BuildVolumeDirectoryName(string volumeLabel)
        {
            return ReplaceUnallowedCharacters(volumeLabel);
        }

        public static string BuildVolumeBackupsDirectoryPath(string baseDirectoryPath, string volumeLabel, bool replaceBadChars = true)
        {
            if (replaceBadChars)
            {
                volumeLabel = ReplaceUnallowedCharacters(volumeLabel);
            }

            return Path.Combine(baseDirectoryPath, volumeLabel);
        }

        public static string BuildSnapshotFilePath(string baseDirectoryPath, string volumeLabel, ulong epoch, bool replaceBadChars = true)
        {
            if (replaceBadChars)
            {
                volumeLabel = ReplaceUnallowedCharacters(volumeLabel);
            }

            // The epoch is formatted with the invariant culture, so the directory name is a plain
            // number whatever the current culture is.
            return Path.Combine(baseDirectoryPath, volumeLabel, epoch.ToString(CultureInfo.InvariantCulture), "snapshot.bin");
        }

        public static string BuildBitmapFilePath(string baseDirectoryPath, string volumeLabel, ulong epoch, bool replaceBadChars = true)
        {
            if (replaceBadChars)
            {
                volumeLabel = ReplaceUnallowedCharacters(volumeLabel);
            }

            return Path.Combine(baseDirectoryPath, volumeLabel, epoch.ToString(CultureInfo.InvariantCulture), "bitmap.bin");
        }

        public static string BuildSnapshotMetadataFilePath(string baseDirectoryPath, string volumeLabel, ulong epoch, bool replaceBadChars = true)
        {
            if (replaceBadChars)
            {
                volumeLabel = ReplaceUnallowedCharacters(volumeLabel);
            }

            return Path.Combine(baseDirectoryPath, volumeLabel, epoch.ToString(CultureInfo.InvariantCulture), "snapshot-metadata.bin");
        }

        public static string BuildAgentMetadataFilePath(string baseDirectoryPath, string volumeLabel, ulong epoch, bool replaceBadChars = true)
        {
            if (replaceBadChars)
            {
                volumeLabel = ReplaceUnallowedCharacters(volumeLabel);
            }

            return Path.Combine(baseDirectoryPath, volumeLabel, epoch.ToString(CultureInfo.InvariantCulture), "agent-metadata.bin");
        }

        public static int SnapshotIdFromVolumeAndEpoch(string volumeLabel, ulong epoch, bool replaceBadChars = true)
        {
            if (replaceBadChars)
            {
                volumeLabel = ReplaceUnallowedCharacters(volumeLabel);
            }

            // XOR of the label's hash and the epoch's hash. Different labels or epochs can produce
            // the same value.
            return volumeLabel.GetHashCode() ^ epoch.GetHashCode();
        }

        /// <summary>
        /// Example: "C:\" splits on ':' and '\\' into "C", "" and "", which join to "C$$". Each
        /// unallowed character becomes exactly one "$".
        /// </summary>
        private static string ReplaceUnallowedCharacters(string volumeLabel)
        {
            var splitted = volumeLabel.Split(UnallowedCharacters);
            return string.Join("$", splitted);
        }
    }
}
