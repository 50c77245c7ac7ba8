namespace Replay.Common.O3E.Phantom.Contracts.Operations.O3E
{
    /// <summary>
    /// Flushing a file.
    /// </summary>
    public class FlushOperation : BaseOperation
    {
    }
}
