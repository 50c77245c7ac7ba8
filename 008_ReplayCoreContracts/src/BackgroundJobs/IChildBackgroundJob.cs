/*
 * A background job with a parent and a StartJob overload taking a request.
 */
namespace Replay.Core.Contracts.BackgroundJobs
{
	public interface IChildBackgroundJob : IBackgroundJob
    {
        IParentBackgroundJob ParentJob { get; }

        void StartJob(BackgroundJobRequest request);
    }
}
