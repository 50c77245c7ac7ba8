/*
 * Creates a deploy executor, choosing it by the isWindows flag.
 */
namespace Replay.Core.Contracts.PushInstall
{
    public interface IDeployExecutorFactory
    {
        IDeployExecutor Create(bool isWindows);
    }
}
