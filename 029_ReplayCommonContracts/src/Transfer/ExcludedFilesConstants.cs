/*
 * Supplies the default swap file names. It also decides, per volume, whether to transfer allocated
 * blocks by comparing the previous exclusion settings with the current ones.
 */
using System.Linq;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Rollback;

namespace Replay.Common.Contracts.Transfer
{
    public static class ExcludedFilesConstants
    {
        public static FilePathsCollection SwapFilesPaths
        {
            get
            {
                // A new collection is built on every get, so a caller that edits the result does
                // not affect other callers.
                return new FilePathsCollection
                           {
                               "pagefile.sys",
                               "hiberfil.sys",
                               "swapfile.sys"
                           };
            }
        }

        public static bool ShouldTransferVolumeAllocatedBlocks(VolumeName volumeName, ExcludedFilesSettings excludedFilesSettings, ExcludedFilesSettings lastExcludedFilesSettings)
        {
            // Returns false when there were no previous settings, when they did not exclude
            // deleted blocks, or when their exclusion list is empty.
            if (lastExcludedFilesSettings == null || !lastExcludedFilesSettings.IsExcludeDeletedBlocks || !lastExcludedFilesSettings.ExcludedFilesAndFolders.Any())
                return false;

            // Returns true when the previous settings excluded deleted blocks and the current
            // settings are missing or no longer do.
            if (excludedFilesSettings == null || !excludedFilesSettings.IsExcludeDeletedBlocks)
                return true;

            // An entry with a null VolumeName applies to every volume, so it is kept together with
            // the entries that name this volume.
            var lastSettingsApplied = lastExcludedFilesSettings.ExcludedFilesAndFolders
                .Where(x => x.VolumeName == null || x.VolumeName == volumeName);

            var currentSettings = excludedFilesSettings.ExcludedFilesAndFolders
                .Where(x => x.VolumeName == null || x.VolumeName == volumeName);

            // Except relies on ExcludedFileAndFolder's Equals and GetHashCode. For example, if the
            // last entries were {A, B} and the current ones are {A}, B is left over and the result
            // is true.
            return lastSettingsApplied.Except(currentSettings).Any();
        }


    }
}
