namespace Replay.Common.O3E.Phantom.Contracts.Operations.O3E
{
    /// <summary>
    /// Processing records: compression and encryption.
    /// </summary>
    public class DataProcessingOperation : DataOperation
    {
    }
}
