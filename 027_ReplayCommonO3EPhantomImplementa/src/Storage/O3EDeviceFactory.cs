/*
 * Builds O3EDevice wrappers around native devices and initializes them, releasing what was built
 * if setup fails. One overload first adds a new device to the native storage group by name and
 * then hands it to the other, which constructs the wrapper and calls Initialize.
 */
namespace Replay.Common.O3E.Phantom.Implementation.Storage
{
    using Replay.Common.O3E.Phantom.Contracts;
    using Replay.Common.O3E.Phantom.Contracts.Diagnostic;
    using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
    using Replay.Common.O3E.Phantom.Contracts.Storage;

    public class O3EDeviceFactory : IO3EDeviceFactory
    {
        private readonly IO3EDiagnosticsMessageProcessor _diagnosticsMessageProcessor;
        private readonly IFileReplicatorFactory _fileReplicatorFactory;

        public O3EDeviceFactory(IO3EDiagnosticsMessageProcessor diagnosticsMessageProcessor, IFileReplicatorFactory fileReplicatorFactory)
        {
            _diagnosticsMessageProcessor = diagnosticsMessageProcessor;
            _fileReplicatorFactory = fileReplicatorFactory;
        }

        /// <summary>
        /// Adds a brand-new native device, so this overload only creates;
        /// O3EStorageGroup.OpenDevice reaches the other overload with a native device it has
        /// already opened.
        /// </summary>
        public IO3EDevice Create(IO3EStorageGroup storageGroup, IStorageGroup nativeStorageGroup, string name, ILockingPolicy lockingPolicy, bool monitorDeviceFreeSpace)
        {
            var nativeDevice = nativeStorageGroup.AddDevice(name);
            return Create(storageGroup, nativeDevice, lockingPolicy, monitorDeviceFreeSpace);
        }

        public IO3EDevice Create(IO3EStorageGroup storageGroup, IDevice nativeDevice, ILockingPolicy lockingPolicy, bool monitorDeviceFreeSpace)
        {
            O3EDevice device = null;

            try
            {
                device = new O3EDevice(nativeDevice, storageGroup, _diagnosticsMessageProcessor, _fileReplicatorFactory);
                device.Initialize(lockingPolicy, monitorDeviceFreeSpace);
                return device;
            }
            catch
            {
                // If the wrapper was constructed, only the wrapper is disposed; the native device
                // is disposed directly only when the constructor itself threw. The bare throw
                // keeps the original exception and stack trace.
                if (device != null)
                {
                    device.Dispose();
                }
                else if (nativeDevice != null)
                {
                    nativeDevice.Dispose();
                }

                throw;
            }
        }
    }
}
