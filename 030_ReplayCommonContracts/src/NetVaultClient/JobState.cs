/*
 * Job states; zero is Unknown, so an unset value is not Pending.
 */
namespace Replay.Common.Contracts.NetVaultClient
{
    public enum JobState
    {
        Unknown = 0,
        Pending = 1,
        Running = 2,
        WaitingForMedia = 3,
        Finished = 4,
        Failed = 5,
        Cancelled = 6
    }
}
