/*
 * Two overloads build an IO3EDevice for a storage group, one from a native storage group plus a
 * name and one from an existing native device; both also take a locking policy and a free-space
 * monitoring flag.
 */
using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.Storage;

namespace Replay.Common.O3E.Phantom.Implementation.Storage
{
    public interface IO3EDeviceFactory
    {
        IO3EDevice Create(IO3EStorageGroup storageGroup,
                          IStorageGroup nativeStorageGroup,
                          string name,
                          ILockingPolicy lockingPolicy,
                          bool monitorDeviceFreeSpace);

        IO3EDevice Create(IO3EStorageGroup storageGroup,
                          IDevice nativeDevice,
                          ILockingPolicy lockingPolicy,
                          bool monitorDeviceFreeSpace);
    }
}
