namespace Replay.Common.O3E.Phantom.Contracts.Storage
{
    using System;
    using System.Collections.Generic;

    using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;

    /// <summary>
    /// Defines a 03e session, which handles communications between O3E phantom layer and native server
    /// </summary>
    public interface IO3ESession: IDisposable, ILockable
    {
        /// <summary>
        /// Sessions are IDisposable and ILockable; take the lock through LockingPolicy before
        /// sharing a session across threads.
        /// </summary>
        string SessionHostName { get; }

        IO3ELibrary Library { get; }

        ILockingPolicy LockingPolicy { get; }

        IUserManagement UserManagement { get; }

        ServerStats ServerStats { get; }

        SessionStatus SessionStatus { get; }

        /// <summary>
        /// Returns names only; open each one with OpenStorageGroup to get a usable group.
        /// </summary>
        IEnumerable<string> GetStorageGroups();

        /// <summary>
        /// Open a Storage Group. By default, user has to create a storage group first, before he can add pesistables on an O3E soultions.
        /// </summary>
        IO3EStorageGroup OpenStorageGroup(string name);

        /// <summary>
        /// Create a new storagegroup by name, if name exists , it will fail.
        /// </summary>
        IO3EStorageGroup CreateStorageGroup(O3EStorageGroupConfiguration configuration);

        /// <summary>
        /// Get or Create a new storagegroup by name, if name exists , it will get it if the configuration is the same otherwise fail, if it does not exist, then create it.
        /// </summary>
        IO3EStorageGroup GetOrCreateStorageGroup(O3EStorageGroupConfiguration configuration);
    }
}
