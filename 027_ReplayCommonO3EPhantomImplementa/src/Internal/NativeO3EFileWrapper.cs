namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    using System;
    using System.Globalization;

    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;

    /// <summary>
    /// An open native file with its path and lock; disposing it closes the file on its device.
    /// </summary>
    public class NativeO3EFileWrapper : INativeO3EFileWrapper
    {
        private readonly IFile _file;
        private readonly bool _writable;
        private readonly IO3EDeviceInternal _device;
        private bool _disposed;

        /// <param name="file">The open native file.</param>
        /// <param name="fullPath">Its path on the device.</param>
        /// <param name="forReplication">Whether it was opened as a replication source or target.</param>
        /// <param name="writable">Whether the handle may be written.</param>
        /// <param name="device">The device that opened it.</param>
        public NativeO3EFileWrapper(IFile file, string fullPath, bool forReplication, bool writable, IO3EDeviceInternal device)
        {
            _file = file;
            FullPath = fullPath;
            _writable = writable;
            _device = device;
            OperationLocker = new O3EOperationLocker();
        }

        public string FullPath { get; private set; }

        public IO3EOperationLocker OperationLocker { get; private set; }

        public IFile GetFile()
        {
            return _file;
        }

        public IFile GetWritableFile()
        {
            if (!_writable)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "File '{0}' is not open for writing", FullPath));
            }

            return _file;
        }

        public void Rename(string fullPath)
        {
            _device.Rename(FullPath, fullPath);
            FullPath = fullPath;
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                _device.CloseFile(_file, FullPath);
            }
        }
    }
}
