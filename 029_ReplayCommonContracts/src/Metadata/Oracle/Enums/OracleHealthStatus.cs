using System;

namespace Replay.Common.Contracts.Metadata.Oracle.Enums
{
    /// <summary>
    /// Database health status flags.
    /// </summary>
    [Flags]
    public enum OracleHealthStatus
    {
        /// <summary>
        /// Ok
        /// </summary>
        Ok = 0x00000000,

        /// <summary>
        /// Required services are not running
        /// </summary>
        ServicesNotStarted = 0x00000001,

        /// <summary>
        /// Incorrect log mode
        /// </summary>
        IncorrectLogMode = 0x00000002,

        /// <summary>
        /// Has errors
        /// </summary>
        HasErrors = 0x00000004,

        /// <summary>
        /// The instance service is not running.
        /// </summary>
        InstanceServiceNotRunning = 0x00000008,

        /// <summary>
        /// The TNS listener service is not running.
        /// </summary>
        TnsListenerServiceNotRunning = 0x00000010,

        /// <summary>
        /// The volume shadow copy service (VSS) writer service is not running.
        /// </summary>
        VssWriterServiceNotRunning = 0x00000020,

        /// <summary>
        /// Backup mode is active on at lease one tablespace (or possibly database).
        /// </summary>
        BackupModeIsActive = 0x00000040,

        /// <summary>
        /// The database is not opened on all available nodes.
        /// </summary>
        DatabaseNotOpened = 0x00000080,

        /// <summary>
        /// Some writer's metadata is not full. That may affect on-line (changed block tracking journaling = forever incremental) or application protection on a whole.
        /// </summary>
        MetadataIsNotFull = 0x00000100,

        /// <summary>
        /// The status is unknown.
        /// </summary>
        Unknown = 0x7fffffff
    }
}
