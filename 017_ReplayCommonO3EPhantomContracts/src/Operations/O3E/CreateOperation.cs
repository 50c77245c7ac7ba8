namespace Replay.Common.O3E.Phantom.Contracts.Operations.O3E
{
    /// <summary>
    /// Creating a file.
    /// </summary>
    public class CreateOperation : BaseOperation
    {
    }
}
