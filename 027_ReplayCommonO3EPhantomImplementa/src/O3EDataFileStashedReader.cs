/*
 * Reads a data file in stashed mode, where a backup named "<path>.bak" holds the content from
 * before a stashed write. The constructor first restores that backup over the data file, if the
 * backup exists, and then opens the data file natively for reading. Reads go straight to the
 * native file with the given priority and are not clamped.
 */
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.Storage;
using Replay.Common.O3E.Phantom.Implementation.Internal;
using System;
using System.Globalization;

namespace Replay.Common.O3E.Phantom.Implementation
{
    /// <summary>
    /// File stashed reader.
    /// </summary>
    internal class O3EDataFileStashedReader : IO3EDataFileStashedReader
    {
        private readonly IO3EDataFile _dataFile;
        private readonly ReadPriority _priority;
        private readonly INativeO3EFileWrapper _nativeReader;
        private readonly IFile _file;
        private readonly IO3EDeviceInternal _device;
        private readonly string _stashedFilePath;
        private bool _disposed;

        /// <summary>
        /// Instantiates the reader.
        /// </summary>
        public O3EDataFileStashedReader(IO3EDataFile dataFile, ReadPriority priority, IO3EDevice device)
        {
            _dataFile = dataFile;
            _priority = priority;
            _device = (IO3EDeviceInternal) device;
            _stashedFilePath = string.Format(CultureInfo.InvariantCulture, "{0}.bak", _dataFile.FullPath);

            // Must run before the file is opened, since it may delete and rename the data file.
            RevertChangesToStashedCondition();
            _nativeReader = _device.OpenFile(_dataFile.FullPath);
            _file = _nativeReader.GetFile();
        }

        public ulong Size => _file.Size;

        public ulong Read(byte[] buffer, ulong offset, ulong length)
        {
            return _file.Read(offset, length, buffer, _priority);
        }

        public void RevertChangesToStashedCondition()
        {
            // Without a backup the current data file is kept as it is; otherwise an existing data
            // file is deleted first so that the backup can be renamed onto its path.
            if (!_device.FileExists(_stashedFilePath))
                return;

            if (_device.FileExists(_dataFile.FullPath))
                _device.DeleteFile(_dataFile.FullPath);
            _device.Rename(_stashedFilePath, _dataFile.FullPath);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                _nativeReader.Dispose();
                _disposed = true;
            }
        }
    }
}
