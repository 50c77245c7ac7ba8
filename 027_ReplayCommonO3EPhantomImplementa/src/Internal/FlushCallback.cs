namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    /// <summary>
    /// Callback invoked on flush.
    /// </summary>
    public delegate void FlushCallback();
}
