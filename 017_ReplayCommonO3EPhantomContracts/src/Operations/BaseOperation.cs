namespace Replay.Common.O3E.Phantom.Contracts.Operations
{
    /// <summary>
    /// Kind of an operation on a repository, as diagnostics name it.
    /// </summary>
    public abstract class BaseOperation
    {
    }
}
