/*
 * Tests whether a given background job matches some condition, answering true or false.
 */
namespace Replay.Core.Contracts.BackgroundJobs
{
    public interface IJobPredicate
    {
        bool Is (IBackgroundJob job);
    }
}
