/*
 * Checks a file system through a stream context, optionally in depth, taking a result object and a
 * cancellation token.
 */
using System.Threading;
using Cloud.Common.Contracts.Common;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    public interface IFileSystemChecker
    {
        bool CheckFileSystem(IFileHandleStreamContext fileHandleStreamContext, bool deepCheck,
            FileSystemCheckResult checkResult, CancellationToken cancellationToken);
    }
}
