/*
 * Job states where 2 to 10 run in sequence and CompletedWithWarnings sits at 32768; code 1 has no
 * member.
 */
namespace Replay.Common.Contracts.HyperV.Protection.V2012
{
    /// <summary>
    /// msvm_ConcreteJob.JobState
    /// </summary>
    public enum JobState
    {
        None = 0,
        New = 2,
        Starting = 3,
        Running = 4,
        Suspended = 5,
        ShuttingDown = 6,
        Completed = 7,
        Terminated = 8,
        Killed = 9,
        Exception = 10,
        CompletedWithWarnings = 32768
    }
}
