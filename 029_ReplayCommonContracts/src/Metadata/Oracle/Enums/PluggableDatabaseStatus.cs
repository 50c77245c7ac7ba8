namespace Replay.Common.Contracts.Metadata.Oracle.Enums
{
    /// <summary>
    /// Status of the pluggable database.
    /// </summary>
    public enum PluggableDatabaseStatus
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The pluggable database is new.
        /// It has been created but has not yet been opened.
        /// At least one service must be defined for the pluggable database.
        /// </summary>
        New = 1,
        /// <summary>
        /// The pluggable database is normal.
        /// The pluggable database is open for use by database services.
        /// Database applications connected to the pluggable database are allowed to use all resources valid within the pluggable database.
        /// </summary>
        Normal = 2,
        /// <summary>
        /// The pluggable database is unplugged.
        /// The pluggable database has been prepared for exporting to a new container using the ALTER
        /// PLUGGABLE DATABASE PREPARE UNPLUG statement.
        /// User access to the pluggable database is prohibited and database services
        /// for the pluggable database are stopped.
        /// Database services can be stopped by running ALTER PLUGGABLE DATABASE CLOSE.
        /// </summary>
        Unplugged = 3,
        /// <summary>
        /// The pluggable database requires an upgrade.
        /// The pluggable database is being opened by a version of Oracle Database that is more recent than
        /// the version that was last used to open the pluggable database.
        /// Before it can be accessed, the pluggable database must be upgraded.
        /// </summary>
        NeedsUpgrade = 4,
        /// <summary>
        /// The pluggable database status is converting.
        /// This status indicates that the pluggable database is least partially upgraded.
        /// </summary>
        Converting = 5,
        /// <summary>
        /// The pluggable database is unusable.
        /// The pluggable database encountered an error that was not immediately detected when it was plugged in.
        /// The error may relate to missing files or corruption within database templates.
        /// The database must be dropped and recreated.
        /// </summary>
        Unusable = 6
    }
}
