namespace Replay.Common.O3E.Phantom.Contracts.Storage
{
    using Replay.Common.O3E.Phantom.Contracts.Internal;
    using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;

    /// <summary>
    /// Defines a X3E StorageGroup, which serves as a namespace for devices . It's just like a database
    /// </summary>
    public interface IO3EStorageGroupInternal : IO3EStorageGroup
    {
        /// <summary>
        /// The storage group is tied to this session, so it must not outlive it or be used after
        /// the session is disposed.
        /// </summary>
        IO3ESession ParentSession { get; }

        /// <summary>
        /// Create a device on this storage group, if it's failed, throw a exception.
        /// </summary>
        IO3EDevice CreateDevice(string name, ILockingPolicy lockingPolicy, bool monitorDeviceFreeSpace);

        /// <summary>
        /// Get a device on this storage group, if it's failed(e.g, not exist), create it
        /// </summary>
        IO3EDevice GetOrCreateDevice(string name, ILockingPolicy lockingPolicy, bool monitorDeviceFreeSpace);

        /// <summary>
        /// Returns the native device type rather than an IO3EDevice, so it gets no locking policy
        /// or free-space monitoring.
        /// </summary>
        IDevice OpenNativeDevice(string name);

        /// <summary>
        /// Delete the current Storage Group
        /// </summary>
        void Delete();

        /// <summary>
        /// Delete a device from the current storage group
        /// </summary>
        void DeleteDevice(string name);

        /// <summary>
        /// Open a device on this storage group, if it's failed it will throw a exception.
        /// </summary>
        IO3EDevice OpenDevice(string deviceName, ILockingPolicy lockingPolicy, bool monitorDeviceFreeSpace);

        /// <summary>
        /// Pair with SetConfiguration for read-modify-write; SetConfiguration persists the whole
        /// configuration back to disk.
        /// </summary>
        O3EStorageGroupConfiguration GetConfiguration();

        /// <summary>
        /// It will save this storage group back to disk
        /// </summary>
        void SetConfiguration(O3EStorageGroupConfiguration configuration);

        /// <summary>
        /// Start the cleaner for this storage group
        /// </summary>
        void StartCleaner();

        /// <summary>
        /// Automatically start the cleaner for all the storage groups
        /// </summary>
        void StartAutoCleanerForAllStorageGroups();

        /// <summary>
        /// Stop the cleaner for this storage groupe
        /// </summary>
        void StopCleaner();
    }
}
