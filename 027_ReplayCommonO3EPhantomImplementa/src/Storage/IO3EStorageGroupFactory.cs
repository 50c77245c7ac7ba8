/*
 * Builds an IO3EStorageGroup for a session, either from a native session plus an
 * O3EStorageGroupConfiguration or from an existing native group.
 */
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.Storage;

namespace Replay.Common.O3E.Phantom.Implementation.Storage
{
    public interface IO3EStorageGroupFactory
    {
        IO3EStorageGroup Create(IO3ESession session,
                                ISession nativeSession,
                                O3EStorageGroupConfiguration configuration);

        IO3EStorageGroup Create(IO3ESession session,
                                IStorageGroup nativeGroup);
    }
}
