/*
 * Reads and writes the Rman backup header as a matching pair of operations.
 */
namespace Replay.Core.Contracts.Oracle.Rman.Backup
{
    public interface IOracleRmanBackupHeaderHolder
    {
        OracleRmanBackupHeader ReadOracleRmanBackupHeader();
        void WriteOracleRmanBackupHeader(OracleRmanBackupHeader oracleRmanBackupHeader);
    }
}
