/*
 * Connection states of a session, with None as zero.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    public enum O3ESessionState
    {
        None = 0,
        ConnectionUp,
        ConnectionDown,
        ConnectionNotInitialized,
        Error
    }
}
