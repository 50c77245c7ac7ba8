/*
 * A staging area that hands out IFileVersionRawBuilder instances for base or incremental volume
 * images. Each builder is given builder parameters, agent association, file and version
 * parameters. The area can be cleared entirely or for one agent.
 */
using System;

namespace Replay.Core.Contracts.RecoveryPoints
{
	using Replay.Core.Contracts.Repositories;

	public interface IStagingArea
	{
		IStagingAreaStorage StagingAreaStorage { get; }
		IFileVersionRawBuilder CreateBaseVolumeImage(VolumeImageBuilderParameters volumeImageBuilderParameters, AgentAssociation agentAssociation, IFile file, FileVersionParameters fileVersionParameters);
		IFileVersionRawBuilder CreateIncrementalVolumeImage(VolumeImageBuilderParameters volumeImageBuilderParameters, AgentAssociation agentAssociation, IFile file, FileVersionParameters fileVersionParameters);

		void Clear();
		void ClearAgent(Guid agentId);
	}
}
