/*
 * Create always returns null, whatever parameters it is given, so callers receive no connection.
 */
using Replay.Agent.Contracts.Transfer;

namespace Replay.Agent.Implementation.Transfer
{
    public class O3EConnectionFactoryLinux : IO3EConnectionFactory
    {
        public IO3EConnection Create(O3EConnectionParameters connectionParameters)
        {
            return null;
        }
    }
}
