/*
 * Event data carrying the one Oracle database recovery point that an event concerns.
 */
using System;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    public class OracleDatabaseRecoveryPointEventArgs : EventArgs
    {
        public IOracleDatabaseRecoveryPoint RecoveryPoint { get; set; }
    }
}
