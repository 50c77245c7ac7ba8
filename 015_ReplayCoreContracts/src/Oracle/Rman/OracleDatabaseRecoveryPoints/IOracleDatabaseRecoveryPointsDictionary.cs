namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    using System.Collections.Generic;

    /// <summary>
    /// Oracle database recovery points by id.
    /// </summary>
    public interface IOracleDatabaseRecoveryPointsDictionary<T> : IReadOnlyDictionary<string, T> where T : IOracleDatabaseRecoveryPoint
    {
    }
}
