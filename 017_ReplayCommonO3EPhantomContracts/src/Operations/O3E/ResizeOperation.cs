namespace Replay.Common.O3E.Phantom.Contracts.Operations.O3E
{
    /// <summary>
    /// Changing the size of a file.
    /// </summary>
    public class ResizeOperation : BaseOperation
    {
    }
}
