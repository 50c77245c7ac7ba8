namespace Replay.Common.O3E.Phantom.Contracts.Operations.O3E
{
    /// <summary>
    /// Reading the size of a file.
    /// </summary>
    public class GetSizeOperation : BaseOperation
    {
    }
}
