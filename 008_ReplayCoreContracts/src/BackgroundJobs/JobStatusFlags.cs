/*
 * Job status bits from 0 to 1024, with masks Active, Finished and FailureReport that test a group
 * of states in one AND.
 */
namespace Replay.Core.Contracts.BackgroundJobs
{
	using System;

	[Flags]
	public enum JobStatusFlags
	{
		None = 0,
		Unknown = 1,
		Pending = 2,
		Starting = 4,
		Running = 8,
		Waiting = 16,
		Completing = 32,
		Succeeded = 64,
		Canceled = 128,
		Failed = 256,
		Queued = 512,
		Paused = 1024,

		Active = Pending | Starting | Running | Waiting | Completing | Queued | Paused,
		Finished = Succeeded | Failed | Canceled,
		/// <summary>
		/// All is 2046 because it leaves out Unknown (1).
		/// </summary>
		All = None | Pending | Active | Finished,

		FailureReport = Canceled | Failed
	}
}
