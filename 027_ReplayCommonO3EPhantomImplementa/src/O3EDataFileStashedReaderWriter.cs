/*
 * Writes a new version of a data file while the previous one is kept as "<path>.bak" until the
 * writer is disposed. The constructor moves the existing file to the backup, creates an empty file
 * at the original path and opens it for writing. Dispose closes that file and deletes the backup,
 * which makes the new content final. RevertChangesToStashedCondition puts the backup back in place
 * and also runs when opening fails.
 */
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Implementation.Internal;
using System;
using System.Globalization;

namespace Replay.Common.O3E.Phantom.Implementation
{
    /// <summary>
    /// File stashed reader writer.
    /// </summary>
    public class O3EDataFileStashedReaderWriter : IO3EDataFileStashedReaderWriter
    {
        private readonly IO3EDataFile _dataFile;
        private readonly IO3EDeviceInternal _device;
        private readonly INativeO3EFileWrapper _nativeWriter;
        private readonly IFile _writableFile;
        private readonly string _oldFilePath;
        private bool _disposed;

        /// <summary>
        /// Instantiates the reader writer.
        /// </summary>
        public O3EDataFileStashedReaderWriter(IO3EDataFile dataFile, IO3EDeviceInternal device)
        {
            _dataFile = dataFile;
            _device = device;

            _oldFilePath = string.Format(CultureInfo.InvariantCulture, "{0}.bak", _dataFile.FullPath);
            if (_device.FileExists(_dataFile.FullPath))
            {
                // When a backup already exists from an earlier unfinished write, it is kept as the
                // older content and the current file is discarded.
                if (_device.FileExists(_oldFilePath))
                    _device.DeleteFile(_dataFile.FullPath);
                else
                    _device.Rename(_dataFile.FullPath, _oldFilePath);
            }

            try
            {
                _device.CreateFile(_dataFile.FullPath).Dispose();
                _nativeWriter = _device.OpenFileWritable(_dataFile.FullPath);
                _writableFile = _nativeWriter.GetWritableFile();
            }
            catch (Exception)
            {
                // Restores the backup so that a failed open does not leave the data file empty or
                // missing, then rethrows the original exception.
                RevertChangesToStashedCondition();
                throw;
            }
        }

        
        public ulong Write(ulong offset, ulong length, byte[] buffer)
        {
            return _writableFile.Write(offset, length, buffer);
        }

        public void Flush()
        {
            _writableFile.Flush();
        }

        public void RevertChangesToStashedCondition()
        {
            if (_device.FileExists(_oldFilePath))
            {
                if (_device.FileExists(_dataFile.FullPath))
                    _device.DeleteFile(_dataFile.FullPath);
                _device.Rename(_oldFilePath, _dataFile.FullPath);
            }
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
                _nativeWriter.Dispose();

                // Deleting the backup after the native writer is closed is the commit step;
                // without Dispose, a later stashed reader still finds the backup and restores it.
                if (_device.FileExists(_oldFilePath))
                    _device.DeleteFile(_oldFilePath);

                _disposed = true;
            }
        }
    }
}
