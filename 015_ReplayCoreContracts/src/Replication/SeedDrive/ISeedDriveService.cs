/*
 * Declares the seed drive service contract, which is configured through SeedDrivesConfiguration
 * and is itself backupable. It starts copy and consume jobs from backup and restore requests, and
 * tracks outstanding and consumed seed drives per agent and per slave core.
 */
using System;
using Replay.Core.Contracts.Backup;
using Replay.Core.Contracts.Backup.Locations;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
	public interface ISeedDriveService : IConfigurableService<SeedDrivesConfiguration>, IBackupableService
	{
		Guid CopyToSeedDrive(BackupJobRequest request);

		Guid ConsumeSeedDrive(RestoreJobRequest request);

		void RemoveAgentFromSeedDrives(Guid agentId);

		void AbandonOutstandingSeedDrive(Guid seedDriveId);

		void AbandonOutstandingSeedDrivesForSlaveCore(Guid slaveCoreId);

		AgentSeedDriveInfo GetAgentLatestSeedDriveInfo(Guid agentId, Guid slaveCoreId);

		AgentSeedDrivesInfoCollection GetAgentOutstandingSeedDrives(Guid agentId);

		ConsumedSeedDrivesCollection HandleGetConsumedSeedDrives(Guid agentId);

		void SyncSeedDrives(Guid agentId, Guid slaveCoreId);

		/// <summary>
		/// This overload takes only the agent; the other overload narrows the sync to one slave
		/// core.
		/// </summary>
		void SyncSeedDrives(Guid agentId);

		BackupManifest GetSeedDriveManifest(Guid coreId, BackupLocation location);

		void VerifySeedDriveConsistency(BackupLocation location, int timeout);
	}
}
