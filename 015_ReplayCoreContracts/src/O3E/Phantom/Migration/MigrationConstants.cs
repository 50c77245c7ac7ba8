namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
    /// <summary>
    /// Constants used for migration from DVM to O3E
    /// </summary>
    public static class MigrationConstants
    {
        /// <summary>
        /// Special group used for saving migration setting to O3E database
        /// </summary>
        public const string MigrationDatabaseGroupName = "O3EMigration";
    }
}
