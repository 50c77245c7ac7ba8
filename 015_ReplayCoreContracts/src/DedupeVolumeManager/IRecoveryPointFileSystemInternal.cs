/*
 * Internal view that tracks open files in a dictionary keyed by file id with an int value, and can
 * release one file or close all of them.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System.Collections.Generic;

    public interface IRecoveryPointFileSystemInternal : IRecoveryPointFileSystem
    {
        IDictionary<ulong, int> OpenRpfsFiles { get; }

        void ReleaseRpfsFile(ulong fileId);
        void CloseOpenRpfsFiles();
    }
}
