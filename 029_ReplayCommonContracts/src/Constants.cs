namespace Replay.Common.Contracts
{
    /// <summary>
    /// XML namespaces of the common data contracts, and SQL Server names used by the metadata contracts.
    /// </summary>
    public static class Constants
    {
        public const string ManagementRoot = "http://ralridor.com/management/api/2010/05";

        public const string XmlNamespace = ManagementRoot;

        public const string ManagementApiContractNamespace = ManagementRoot;

        /// <summary>
        /// The databases that SQL Server 2016 PolyBase creates.
        /// </summary>
        public static readonly string[] MssqlPolyBaseDatabasesNames = { "DWConfiguration", "DWDiagnostics", "DWQueue" };

        /// <summary>
        /// The system databases of SQL Server.
        /// </summary>
        public static readonly string[] MssqlSystemDatabasesNames = { "master", "model", "msdb", "tempdb" };
    }
}
