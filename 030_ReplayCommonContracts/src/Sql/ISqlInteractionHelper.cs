namespace Replay.Common.Contracts.Sql
{
    using System;
    using System.Collections.Specialized;

    using Microsoft.SqlServer.Management.Smo;

    using Replay.Common.Contracts.Metadata.Sql;

    /// <summary>
    /// Interactor class used to assist with database service operations
    /// like retrieving metadata and (de)online'ing databases.
    /// </summary>
    public interface ISqlInteractionHelper : IDisposable
    {
        /// <summary>
        /// Account the instance service runs under, and the engine edition.
        /// </summary>
        string InstanceAccount { get; }

        Edition EngineEdition { get; }

        /// <summary>
        /// Connects to the SQL Database Instance.
        /// </summary>
        void Connect();

        /// <summary>
        /// useSqlQuery chooses whether the metadata comes from SQL queries.
        /// </summary>
        void FillSqlInstanceMetadata(Instance instanceMetadata, bool useSqlQuery);

        /// <summary>
        /// Attach takes the full list of the database's files.
        /// </summary>
        void Attach(string databaseName, StringCollection databaseFiles);

        void Detach(string databaseName);

        /// <summary>
        /// Ends every session on the database; use before offline, detach or drop.
        /// </summary>
        void KillAllProcesses(string databaseName);

        bool IsConnectedUnderSysadminPermissions();

        void TakeDatabaseOffline(string databaseName);

        void DropDatabase(string databaseName);

        bool IsDatabaseUsedForReplication(string databaseName);

        bool IsDatabaseRecoveryPending(string databaseName);

        bool IsSystemDatabase(string databaseName);

        void RemoveReplication(string databaseName);
    }
}
