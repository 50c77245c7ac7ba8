namespace Replay.Common.O3E.Phantom.Contracts.Operations.O3E
{
    /// <summary>
    /// An operation described by its message alone.
    /// </summary>
    public class CustomOperation : BaseOperation
    {
    }
}
