/*
 * Agent-side contract for driving one Oracle database: archive log truncation, archive log mode,
 * startup, mount, open and shutdown, RMAN backup, catalog, restore and recovery. It adds these to
 * IOracleInteractionHelper and to IDisposable, so whoever obtains a helper, for example from the
 * factory contract that follows, disposes it when done.
 */
namespace Replay.Agent.Contracts.Oracle
{
	using System;
	using Replay.Common.Contracts.Oracle;
	using Replay.Common.Contracts.Oracle.Rman;
	using Replay.Common.Contracts.Metadata.Oracle;

	public interface IAgentOracleInteractionHelper : IOracleInteractionHelper, IDisposable
	{
		/// <summary>
		/// The three overloads differ only by parameter type. A literal such as 100 binds to this
		/// int filesCount form, so a sequence bound must be passed as a long, e.g. 100L.
		/// </summary>
		void TruncateLogs(OracleInstance instance, int filesCount);

		void TruncateLogs(OracleInstance instance, DateTime cutDate);

		void TruncateLogs(OracleInstance instance, long sequence);

		EnableArchiveLogModeOnDatabaseResult SwitchDatabaseToArchiveLogMode();

		void ShutdownDatabase();

		void DisableBackupMode();

		void OpenDatabase(bool resetLogs);

		void StartupNoMountOracleInstance();

		void StartBackupDatabaseLevel0(RmanBackupArguments arguments);

		void StartBackupDatabaseLevel1Cumulative(RmanBackupArguments arguments);

		void RestoreControlFile(string oracleSbtLibraryPath, string backupPath);

		void MountDatabase();

		void RestoreDatabase(string oracleSbtLibraryPath, string backupTag);

		ArchiveLogsInfo GetArchiveLogsInfo(RmanArguments rmanArguments);

		void RestoreArchiveLogs(string oracleSbtLibraryPath, ArchiveLogSequenceBounds logSequenceBounds);

		void RecoverDatabaseUntilSequence(string oracleSbtLibraryPath, ulong lastLogSequenceNumber);

		void RecoverDatabaseUntilScn(string oracleSbtLibraryPath, long scn);

		void RecoverDatabaseUntilTime(string oracleSbtLibraryPath, DateTime time, string backupTag);

		void CatalogRmanBackupPiece(string backupPath);

		void UncatalogRmanBackupPiece(string backupHandle);

		void ConfigureChannelDeviceTypeSbt(string oracleSbtLibraryPath);

		void DeleteObsolete(string oracleSbtLibraryPath);
	}
}
