/*
 * A background job that exposes its child jobs as an enumerable sequence.
 */
namespace Replay.Core.Contracts.BackgroundJobs
{
	using System.Collections.Generic;

	public interface IParentBackgroundJob : IBackgroundJob
    {
        IEnumerable<IChildBackgroundJob> ChildJobs { get; }
    }
}
