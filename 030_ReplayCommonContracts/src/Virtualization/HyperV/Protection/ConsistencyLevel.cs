/*
 * Consistency of a capture: unknown, application-consistent or crash-consistent.
 */
namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    public enum ConsistencyLevel
    {
        Unknown = 0,
        ApplicationConsistent = 1,
        CrashConsistent = 2,
    }
}
