namespace Replay.Common.O3E.Phantom.Contracts.Operations.O3E
{
    /// <summary>
    /// Reading a range of a file.
    /// </summary>
    public class ReadOperation : InputOutputOperation
    {
    }
}
