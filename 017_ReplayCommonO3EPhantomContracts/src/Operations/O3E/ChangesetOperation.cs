namespace Replay.Common.O3E.Phantom.Contracts.Operations.O3E
{
    /// <summary>
    /// Reading the changes between two snapshots.
    /// </summary>
    public class ChangesetOperation : BaseOperation
    {
    }
}
