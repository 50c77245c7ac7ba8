namespace Replay.Common.O3E.Phantom.Contracts.Operations.O3E
{
    /// <summary>
    /// Replicating a range of a file into another file.
    /// </summary>
    public class ReplicateOperation : CrossFileOperation
    {
    }
}
