/*
 * Shared names and paths for database clients.
 */
using System;

namespace DatabaseClient.Contracts.DatabaseClient
{
    public static class DatabaseClientConstants
    {
        /// <summary>
        /// A relative folder, written with a backslash separator and ending in one.
        /// </summary>
        public const string MetadataCacheDatabasePath = @"Databases\";
        public const string ClientSuffix = "DatabaseClient";
        public const string AppRecoveryNeutralName = "AppRecovery";
        public const string DatabaseClientRootNamespace = "DatabaseClients";

        public const string DatabaseClientConfigurationName = "clientConfiguration";

        /// <summary>
        /// Resolved once, when the class is first initialized, from the machine-wide common
        /// application data folder; the members above are compile-time constants instead.
        /// </summary>
        public static readonly string ProgramDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
    }
}
