namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent
{
    /// <summary>
    /// A read-only raw mount of a whole volume snapshot.
    /// </summary>
    public interface IImplementationDependentReadOnlyFullRawMount : IImplementationDependentReadOnlyRawMount
    {
    }
}
