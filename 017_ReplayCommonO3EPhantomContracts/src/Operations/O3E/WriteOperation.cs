namespace Replay.Common.O3E.Phantom.Contracts.Operations.O3E
{
    /// <summary>
    /// Writing a range of a file.
    /// </summary>
    public class WriteOperation : InputOutputOperation
    {
    }
}
