namespace Replay.Common.O3E.Phantom.Contracts
{
    /// <summary>
    /// Status of the repository server's back-end services.
    /// </summary>
    public class O3EServiceStatusInfo
    {
    }
}
