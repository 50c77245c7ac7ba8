/*
 * Exposes a settable O3ECredentials property for the O3E server.
 */
using Replay.Common.O3E.Phantom.Contracts;

namespace Replay.Agent.Contracts.Transfer
{
    public interface IO3EServerCredentialsHolder
    {
        O3ECredentials O3EServerCredentials { get; set; }
    }
}
