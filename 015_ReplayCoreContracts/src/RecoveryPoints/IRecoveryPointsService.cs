/*
 * Service-level operations on recovery points. Every deletion, check and export here is started as
 * an IBackgroundJob. The LockForDelete overloads instead return an IVolumeImageDeleter scoped to
 * images, recovery points, an agent, or an agent within one repository. The service also reads and
 * writes the recovery point check settings and raises AgentRecoveryPointsDeleted. It is
 * IDisposable, so its owner must dispose it.
 */
using System;
using System.Collections.Generic;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.RecoveryPoints.Checks;
using Replay.Core.Contracts.RecoveryPoints.ExportJobs;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.RecoveryPoints
{
	public interface IRecoveryPointsService : IService, IDisposable
	{
		event EventHandler<AgentRecoveryPointsDeletedEventArgs> AgentRecoveryPointsDeleted;

		/// <summary>
		/// T can be any BackgroundJobRequest subtype, chosen at compile time.
		/// </summary>
		IBackgroundJob DeleteRecoveryPoints<T>(T request) where T : BackgroundJobRequest;
		IBackgroundJob DeleteRecoveryPoints(AdHocDeleteRecoveryPointsRequest request);
		IBackgroundJob DeleteVolumeImages(DeleteVolumeImagesJobRequest deleteRequest);

		IVolumeImageDeleter LockForDelete(IEnumerable<IVolumeImage> volumeImagesToDelete);
		IVolumeImageDeleter LockForDelete(IEnumerable<IRecoveryPoint> recoveryPointsToDelete);

		IVolumeImageDeleter LockForDelete(Guid agentId);
		IVolumeImageDeleter LockForDelete(Guid agentId, Guid repositoryId);

		IBackgroundJob DeleteAgentRecoveryPoints(Guid agentId);
		IBackgroundJob DeleteOldRecoveryPoints(Guid agentId);

		IBackgroundJob CheckAgentVolumeImages( CheckAgentRecoveryPointsJobRequest checkRequest);
		IBackgroundJob ExportVolumeImagesTree(ExportVolumeImagesTreeJobRequest request);

		RecoveryPointsCheckSettings GetRecoveryPointsCheckSettings();
		void SetRecoveryPointsCheckSettings(RecoveryPointsCheckSettings settings);

	}
}
