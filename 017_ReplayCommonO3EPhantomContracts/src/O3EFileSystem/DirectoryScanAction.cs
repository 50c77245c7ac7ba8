/*
 * Per-entry callbacks for directory scans: one receives a name, the other a full DirectoryEntry.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    public delegate void DirectoryScanAction(string name);

    public delegate void DirectoryScanActionV2(Data.DirectoryEntry directoryEntry);
}
