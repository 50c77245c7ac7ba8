using System.ComponentModel.DataAnnotations;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.BackgroundJobs.DataContracts;
using Replay.Core.Contracts.Workflow;

namespace Replay.Core.Contracts.BackgroundJobs
{
	/// <summary>
	/// The flag marks jobs that were started from the cloud rather than locally.
	/// </summary>
	public interface ICloudBackgroundJob
	{
		bool IsTriggeredFromCloud { get; set; }
	}
}
