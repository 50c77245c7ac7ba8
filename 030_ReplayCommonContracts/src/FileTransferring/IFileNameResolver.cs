/*
 * Turns a given file name into a resolved file name string.
 */
namespace Replay.Common.Contracts.FileTransferring
{
    public interface IFileNameResolver
    {
        string ResolveFileName(string fileName);
    }
}
