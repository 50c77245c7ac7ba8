/*
 * Whether a file is present, with Absent as the zero default.
 */
namespace Replay.Common.Contracts.FileTransferring
{
    public enum FileStatus
    {
        Absent = 0,
        Present = 1
    }
}
