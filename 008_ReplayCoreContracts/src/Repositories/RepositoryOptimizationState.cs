/*
 * Optimization run states; Unknown is 0 and Failed is 7.
 */
namespace Replay.Core.Contracts.Repositories
{
	public enum RepositoryOptimizationState
	{
		Unknown,
		NotApplicable,
		NotStarted,
		RunningNow,
		Interrupted,
		Cancelled,
		Done,
		Failed
	}
}
