/*
 * Signal that IBackgroundJob.NextTryEvent emits; Default is the zero value.
 */
namespace Replay.Core.Contracts.BackgroundJobs
{
	public enum JobRetrySignal
	{
		Default,
		Ok,
		Cancel
	}
}
