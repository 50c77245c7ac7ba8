namespace Replay.Common.O3E.Phantom.Contracts.Operations.O3E
{
    /// <summary>
    /// Deleting files.
    /// </summary>
    public class DeleteOperation : BaseOperation
    {
    }
}
