/*
 * Server states, from None at zero to no responding servers.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    public enum ServerState
    {
        None,
        Operational,
        Maintenance,
        Error,
        Offline,
        Unavailable,
        NoRespondingServers
    }
}
