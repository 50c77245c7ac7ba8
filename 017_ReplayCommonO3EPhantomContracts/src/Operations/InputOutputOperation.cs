namespace Replay.Common.O3E.Phantom.Contracts.Operations
{
    /// <summary>
    /// An operation over a range of a file.
    /// </summary>
    public abstract class InputOutputOperation : BaseOperation
    {
    }
}
