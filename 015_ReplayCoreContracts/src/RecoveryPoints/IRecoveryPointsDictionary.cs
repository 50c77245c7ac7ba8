namespace Replay.Core.Contracts.RecoveryPoints
{
    using System.Collections.Generic;

    /// <summary>
    /// Recovery points by id.
    /// </summary>
    public interface IRecoveryPointsDictionary<T> : IReadOnlyDictionary<string, T> where T : IRecoveryPoint
    {
    }
}
