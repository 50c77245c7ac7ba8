namespace Replay.Common.O3E.Phantom.Contracts.Operations.O3E
{
    /// <summary>
    /// Merging a range of a file into another file.
    /// </summary>
    public class MergeOperation : CrossFileOperation
    {
    }
}
