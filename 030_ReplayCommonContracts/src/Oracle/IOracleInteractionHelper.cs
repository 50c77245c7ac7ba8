namespace Replay.Common.Contracts.Oracle
{
    using System;

    using Replay.Common.Contracts.Metadata.Oracle;

    /// <summary>
    /// A helper class which provides services for interacting
    /// with an Oracle Database Instance. 
    /// </summary>
    public interface IOracleInteractionHelper : IDisposable
    {
        /// <summary>
        /// Connects to the Oracle Database Instance.
        /// </summary>
        void Connect();

        /// <summary>
        /// Fills the given instance object in place rather than returning a new one.
        /// </summary>
        void FillOracleInstanceMetadata(OracleInstance instance);

        /// <summary>
        /// Backup steps that need elevated rights should check this after Connect.
        /// </summary>
        bool IsConnectedUnderSysadminPermissions();

        /// <summary>
        /// Reports whether the database is in backup mode, so callers can tell when the extra
        /// writes that mode causes are happening.
        /// </summary>
        bool IsBackupModeEnabled();

        /// <summary>
        /// Checks if the Database is in the state MOUNTED and not OPEN.
        /// </summary>
        /// <returns><c>true</c>, if the db is only mounted; <c>false</c>, otherwise.</returns>
        bool IsDatabaseMountedButNotOpened();

        /// <summary>
        /// Run a query against v$log_history to get an estimation of the maximum
        /// amount of bytes AppRecovery will need to write in order to perform a full backup.
        /// 
        /// ApApprox. max data written to disk while backup mode is enabled  =  total size of all online (not inactive) redo logs * current sequence number from v$log
        /// </summary>
        /// <returns>The maximum amount of the bytes estimated to be written by AppRecovery for a full backup.</returns>
        ulong GetEstimatedOracleBaseBackupMaxSize();

        /// <summary>
        /// Returns an estimated number of max bytes required to write out incremental backups.
        /// 
        /// This should be much faster than a full backup, but it's an estimate nonetheless.
        /// 
        /// The calculation to achieve this is calculated by the joining the v$log and v$logfile tables.
        /// The query that does this is
        /// 
        /// SELECT SUM(vl.BYTES - (vlh.FIRST_CHANGE / CKP_CHANGE) * vl.BYTES) AS NUMBER_OF_BYTES_TO_BE_WRITTEN
        /// FROM V$log vl
        /// JOIN V$logfile vlf ON vlf.GROUP# = vl.GROUP#
        ///
        /// which grabs all redo logs that were last used to record incremental backups and calculates exactly how much data needs to be written.
        /// </summary>
        ulong GetEstimatedOracleIncrementalBackupMaxSize();
    }
}
