/*
 * Creates connections by passing the stored locking-policy factory and session factory, together
 * with the caller's parameters, to a new O3EConnection, so each call opens a new session.
 */
using Replay.Agent.Contracts.Transfer;
using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;
using Replay.Common.O3E.Phantom.Contracts.Storage;

namespace Replay.Agent.Implementation.Transfer
{
    public class O3EConnectionFactory : IO3EConnectionFactory
    {
        private readonly ILockingPolicyFactory _lockingPolicyFactory;
        private readonly IO3ESessionFactory _sessionFactory;

        public O3EConnectionFactory(ILockingPolicyFactory lockingPolicyFactory,
            IO3ESessionFactory sessionFactory)
        {
            _lockingPolicyFactory = lockingPolicyFactory;
            _sessionFactory = sessionFactory;
        }

        public IO3EConnection Create(O3EConnectionParameters connectionParameters)
        {
            // Any exception from opening the session, storage group or device propagates to the
            // caller.
            return new O3EConnection(_lockingPolicyFactory, _sessionFactory, connectionParameters);
        }
    }
}
