/*
 * Declares a delegate that maps two integer arguments to an integer result.
 */
using Common.Logging;
using Common.Logging.Configuration;
using Common.Logging.Simple;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Common.Containers.Implementation.Collections
{
    internal delegate int ValueSelector(int lhs, int rhs);
}
