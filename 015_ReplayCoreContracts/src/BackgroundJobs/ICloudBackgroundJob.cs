/*
 * Marks a job with a settable flag that records whether it was triggered from the cloud.
 */
using System.ComponentModel.DataAnnotations;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.BackgroundJobs
{
	public interface ICloudBackgroundJob
	{
		bool IsTriggeredFromCloud { get; set; }
	}
}
