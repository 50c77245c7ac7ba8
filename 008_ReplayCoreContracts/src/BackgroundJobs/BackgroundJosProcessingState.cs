/*
 * Three processing states; Running is first, so it is 0 and the default.
 */
namespace Replay.Core.Contracts.BackgroundJobs
{
	public enum BackgroundJosProcessingState
	{
		Running,
		Suspended,
		Stopped
	}
}
