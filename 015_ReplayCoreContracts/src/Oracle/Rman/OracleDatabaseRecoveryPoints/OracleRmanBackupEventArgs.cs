/*
 * Event data carrying, as an interface reference, the RMAN backup that an event concerns.
 */
using System;

using Replay.Core.Contracts.Oracle.Rman.Backup;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    public class OracleRmanBackupEventArgs :EventArgs
    {
        public IOracleRmanBackup Backup { get; set; }
    }
}
