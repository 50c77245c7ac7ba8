namespace Replay.Common.O3E.Phantom.Contracts.Operations
{
    /// <summary>
    /// An operation over an amount of data.
    /// </summary>
    public abstract class DataOperation : BaseOperation
    {
    }
}
