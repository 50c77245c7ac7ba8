/*
 * Event data naming the agent and the repository whose Oracle database recovery points were
 * deleted.
 */
using System;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    public class AgentOracleDatabaseRecoveryPointsDeletedEventArgs : EventArgs
    {
        public Guid AgentId { get; set; }
        public Guid RepositoryId { get; set; }
    }
}
