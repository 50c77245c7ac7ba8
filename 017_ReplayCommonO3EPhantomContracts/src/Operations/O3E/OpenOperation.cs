namespace Replay.Common.O3E.Phantom.Contracts.Operations.O3E
{
    /// <summary>
    /// Opening a file.
    /// </summary>
    public class OpenOperation : BaseOperation
    {
    }
}
