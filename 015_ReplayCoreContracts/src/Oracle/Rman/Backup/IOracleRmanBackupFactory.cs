/*
 * Creates a backup object over a repository, an agent association and a volume snapshot. The
 * header is optional and defaults to null when omitted.
 */
using Replay.Common.Contracts;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent;

namespace Replay.Core.Contracts.Oracle.Rman.Backup
{
    public interface IOracleRmanBackupFactory
    {
        IOracleRmanBackup CreateOracleRmanBackup(
            IRepository repository,
            AgentAssociation agentAssociation,
            IImplementationDependentVolumeSnapshot volumeSnapshot,
            OracleRmanBackupHeader header = null);
    }
}
