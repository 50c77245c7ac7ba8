/*
 * Gives access to one stored data file, described by an IO3EFileDescription, through reader and
 * writer objects. O3EDataFile opens the file through OpenDataFile and hands the wrapped handle to
 * an O3EDataFileReader or an O3EDataFileReaderWriter, which then own it and release it on Dispose;
 * the stashed modes go to separate classes that work on the device directly. Both readers clamp
 * reads to a data size cached when they are created, and the reader-writer grows that size as it
 * writes. The reader-writer keeps unflushed writes in an interlocked flag, so Flush and Dispose
 * call the file's Flush only when something changed, and its merge and replicate operations need
 * the target writer to be an O3EDataFileReaderWriter.
 */
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Implementation.Internal;
using Replay.Logging;
using System;
using System.Threading;

namespace Replay.Common.O3E.Phantom.Implementation
{
    /// <summary>
    /// File holding data.
    /// </summary>
    public class O3EDataFile : IO3EDataFile
    {
        public O3EDataFile(IO3EFileDescription dataDescription, O3ELowLevelConfiguration lowLevelConfiguration)
        {
            DataDescription = dataDescription;
            // A null configuration is replaced by a default one, so LowLevelConfiguration is never
            // null after construction.
            LowLevelConfiguration = lowLevelConfiguration?? new O3ELowLevelConfiguration();
            // FullPath is copied once here and is refreshed only by Rename, while DataSize asks
            // the description for its size on each access.
            FullPath = DataDescription.FullPath;
        }

        public string FullPath { get; private set; }

        public ulong DataSize => DataDescription.GetSize();

        public O3ELowLevelConfiguration LowLevelConfiguration { get; private set; }

        protected IO3EFileDescription DataDescription { get; private set; }

        /// <summary>
        /// Starts reading of the data file.
        /// </summary>
        /// <param name="priority">Priority of read.</param>
        public IO3EDataFileReader StartReading(ReadPriority priority = ReadPriority.Normal)
        {
            // The reader takes ownership of the read-only handle and disposes it when the reader
            // itself is disposed.
            return new O3EDataFileReader(this.OpenDataFile(false), this, priority);
        }

        /// <summary>
        /// Starts reading of the stashed data file.
        /// </summary>
        /// <param name="priority">Priority of read.</param>
        public IO3EDataFileStashedReader StartReadingStashed(ReadPriority priority = ReadPriority.Normal)
        {
            // Constructing the stashed reader first restores any backup left by an earlier stashed
            // write, and only then opens the file.
            return new O3EDataFileStashedReader(this, priority, DataDescription.Device);
        }

        /// <summary>
        /// Starts writing of the stashed data file. After this operation is performed the file can be used in standard mode.
        /// </summary>
        public IO3EDataFileStashedReaderWriter StartWritingStashed()
        {
            // The device of the description must also implement IO3EDeviceInternal, or this cast
            // throws.
            return new O3EDataFileStashedReaderWriter(this, (IO3EDeviceInternal)DataDescription.Device);
        }

        /// <summary>
        /// Starts writing of the data file without prewriting zero areas.
        /// </summary>
        public IO3EDataFileWriter StartWriting()
        {
            // False turns off flushing before each read; pending writes are flushed by an explicit
            // Flush or by Dispose.
            return new O3EDataFileReaderWriter(OpenDataFile(true), this, false);
        }

        /// <summary>
        /// Deletes the data file.
        /// </summary>
        public virtual void Delete()
        {
            DataDescription.Delete();
        }

        /// <summary>
        /// Renames the file
        /// </summary>
        /// <param name="fullDataFilePath">Full path to new file.</param>
        public virtual void Rename(string fullDataFilePath)
        {
            // Renaming needs the writable handle, and the using block releases it only after the
            // description has been rebuilt.
            using (var file = OpenDataFile(true))
            {
                file.File.Rename(fullDataFilePath);
                // A new description is built from the renamed file's path, parent directory and
                // device, so later opens, Delete and FullPath use the new name.
                DataDescription = new O3EFileDescription(file.File.FullPath, file.File.ParentDirectory, ((IO3EFileSystemItem)file.File).Device);
                FullPath = DataDescription.FullPath;
            }
        }

        /// <summary>
        /// Opens data file.
        /// </summary>
        /// <param name="writable">True if opened for writing.</param>
        protected virtual IO3EFileWrapper OpenDataFile(bool writable)
        {
            // Virtual so that a derived class can supply the handle; the caller owns the returned
            // wrapper and must dispose it.
            return new O3EFileWrapper(writable ? DataDescription.OpenWritable() : DataDescription.Open(), true);
        }
    }

    /// <summary>
    /// Reader of the O3EDataFile.
    /// </summary>
    internal class O3EDataFileReader : IO3EDataFileReader
    {
        private readonly IO3EDataFile _dataFile;
        private readonly IO3EFileWrapper _data;
        private readonly ReadPriority _priority;
        /// <summary>
        /// Captured at construction, so reads stay clamped to it even if the file grows later,
        /// while the Size property reads the live size.
        /// </summary>
        private readonly ulong _dataSize;
        private bool _disposed;

        /// <summary>
        /// Instantiates the reader.
        /// </summary>
        /// <param name="data">Handle to data file.</param>
        /// <param name="dataFile">Reference to data file.</param>
        /// <param name="priority">Read priority.</param>
        public O3EDataFileReader(IO3EFileWrapper data, IO3EDataFile dataFile, ReadPriority priority)
        {
            _data = data;
            _dataFile = dataFile;
            _priority = priority;

            _dataSize = _data.File.Size;
        }

        public ulong Size
        {
            get
            {
                return _data.File.Size;
            }
        }

        public string DataFileName => _data.File.FullPath;

        public IO3EDataFile DataFile
        {
            get
            {
                return _dataFile;
            }
        }

        public ulong Read(IBuffer<byte> buffer, ulong offset, ulong length)
        {
            // The typed buffer is pinned for the length of the read and unpinned when the using
            // block ends; the untyped overload does the work.
            using (IBuffer pinned = buffer.Pin())
            {
                return Read(pinned, offset, length);
            }
        }

        public ulong Read(IBuffer buffer, ulong offset, ulong length)
        {
            // Clamps the request to the bytes left before the cached size: with size 100, offset
            // 90 and length 20, end is 10 and only 10 bytes are read; at offset 100 the length
            // becomes 0 and 0 is returned without touching the file.
            var end = _dataSize - offset;
            length = end > length ? length : end;

            if (length > 0)
                return _data.File.Read(buffer, offset, length, _priority);

            return 0;
        }

        public void MergeTo(IO3EDataFileWriter targetWriter, ulong sourceOffset, ulong targetOffset, ulong length, CancellationToken cancellationToken)
        {
            // Only an O3EDataFileReaderWriter target works here; any other IO3EDataFileWriter
            // makes this cast throw.
            var writer = (O3EDataFileReaderWriter)targetWriter;
            _data.File.MergeToFile(writer.Data, sourceOffset, targetOffset, length, cancellationToken);
        }

        public void MergeTo(IO3EDataFileWriter targetWriter, CancellationToken cancellationToken)
        {
            // Merges the whole source, from offset 0 up to its live size, into the target at
            // offset 0.
            MergeTo(targetWriter, 0, 0, Size, cancellationToken);
        }

        public void ReplicateTo(IO3EDataFileWriter targetWriter, ulong sourceOffset, ulong targetOffset, ulong length, Action<ulong> progressCallback, CancellationToken cancellationToken, DirectReplicationTerminationBundle terminationBundle)
        {
            var writer = (O3EDataFileReaderWriter)targetWriter;
            _data.File.ReplicateToFile(writer.Data, sourceOffset, targetOffset, length, progressCallback, cancellationToken, terminationBundle);
        }

        public void ReplicateTo(IO3EDataFileWriter targetWriter, IBitmap bitmap, uint blockSize, Action<ulong> progressCallback, CancellationToken cancellationToken, DirectReplicationTerminationBundle terminationBundle)
        {
            var writer = (O3EDataFileReaderWriter)targetWriter;
            _data.File.ReplicateToFile(writer.Data, bitmap, blockSize, progressCallback, cancellationToken, terminationBundle);
        }

        /// <summary>
        /// Frees unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees unmanaged resources.
        /// </summary>
        /// <param name="disposing">Whether unmanaged resources are freed in this call.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The _disposed flag makes repeated Dispose calls release the handle only once.
            if (disposing && !_disposed)
            {
                _data.Dispose();
                _disposed = true;
            }
        }
    }

    /// <summary>
    /// Reader/Writer of the O3EDataFile.
    /// </summary>
    internal class O3EDataFileReaderWriter : IO3EDataFileWriter, IO3EDataFileReader
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly IO3EDataFile _dataFile;
        private readonly IO3EFileWrapper _data;
        private readonly bool _autoFlushOnRead;
        /// <summary>
        /// Starts as the file size and is raised by Write; reads are clamped to it.
        /// </summary>
        private ulong _dataSize;
        /// <summary>
        /// 1 while writes or merges into this writer are unflushed, 0 otherwise; it is changed only
        /// through Interlocked, so Write, Flush and Dispose on different threads see one value.
        /// </summary>
        private int _changedData;
        private bool _disposed;
        private readonly ReadPriority _readPriority;
        /// <summary>
        /// autoFlushOnRead makes each non-empty Read flush pending writes before it reads.
        /// </summary>
        public O3EDataFileReaderWriter(IO3EFileWrapper data, IO3EDataFile dataFile, bool autoFlushOnRead, ReadPriority readPriority = ReadPriority.Normal)
        {
            _data = data;
            _dataFile = dataFile;
            _dataSize = _data.File.Size;
            _autoFlushOnRead = autoFlushOnRead;
            _readPriority = readPriority;            
        }

        public ulong Size
        {
            get
            {
                return _data.File.Size;
            }
        }

        public string DataFileName => _data.File.FullPath;

        public IO3EDataFile DataFile
        {
            get
            {
                return _dataFile;
            }
        }

        internal IO3EFile Data
        {
            get
            {
                return _data.File;
            }
        }

        public void Write(IBuffer<byte> buffer, ulong offset, ulong length)
        {
            using (IBuffer pinned = buffer.Pin())
            {
                Write(pinned, offset, length);
            }
        }

        public void Write(IBuffer buffer, ulong offset, ulong length)
        {
            _data.File.Write(buffer, offset, length);
            // The flag is set after the write, so the next Flush knows there is data to push.
            Interlocked.Exchange(ref _changedData, 1);
            // Writing 50 bytes at offset 100 into a 120-byte file raises the cached size to 150; a
            // write inside the current size leaves it unchanged.
            if (_dataSize < offset + length)
                _dataSize = offset + length;
        }

        public void Flush()
        {
            // Clears the flag atomically and flushes only if it was set, so two concurrent Flush
            // calls do not both flush the same change.
            if (Interlocked.Exchange(ref _changedData, 0) == 1)
                FlushInternal();
        }

        public void MergeTo(IO3EDataFileWriter targetWriter, ulong sourceOffset, ulong targetOffset, ulong length, CancellationToken cancellationToken)
        {
            var writer = (O3EDataFileReaderWriter)targetWriter;
            _data.File.MergeToFile(writer._data.File, sourceOffset, targetOffset, length, cancellationToken);            
            // Marks the target as changed, so that its next Flush or Dispose flushes the merged
            // data.
            Interlocked.Exchange(ref writer._changedData, 1);
        }

        public void MergeTo(IO3EDataFileWriter targetWriter, CancellationToken cancellationToken)
        {
            MergeTo(targetWriter, 0, 0, Size, cancellationToken);
        }

        public void ReplicateTo(IO3EDataFileWriter targetWriter, ulong sourceOffset, ulong targetOffset, ulong length, Action<ulong> progressCallback, CancellationToken cancellationToken, DirectReplicationTerminationBundle terminationBundle)
        {
            var writer = (O3EDataFileReaderWriter)targetWriter;
            _data.File.ReplicateToFile(writer.Data, sourceOffset, targetOffset, length, progressCallback, cancellationToken, terminationBundle);
        }

        public void ReplicateTo(IO3EDataFileWriter targetWriter, IBitmap bitmap, uint blockSize, Action<ulong> progressCallback, CancellationToken cancellationToken, DirectReplicationTerminationBundle terminationBundle)
        {
            var writer = (O3EDataFileReaderWriter)targetWriter;
            _data.File.ReplicateToFile(writer.Data, bitmap, blockSize, progressCallback, cancellationToken, terminationBundle);
        }

        public ulong Read(IBuffer<byte> buffer, ulong offset, ulong length)
        {
            using (IBuffer pinned = buffer.Pin())
            {
                return Read(pinned, offset, length);
            }
        }

        public ulong Read(IBuffer buffer, ulong offset, ulong length)
        {
            // Same clamping as in O3EDataFileReader, but against the size that Write has grown.
            var end = _dataSize - offset;
            length = end > length ? length : end;

            if (length > 0)
            {
                // The flush happens only when there are bytes to read, so an empty read costs
                // nothing.
                if (_autoFlushOnRead)
                    Flush();

                return _data.File.Read(buffer, offset, length, _readPriority);
            }

            return 0;
        }

        /// <summary>
        /// Frees unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees unmanaged resources.
        /// </summary>
        /// <param name="disposing">Whether unmanaged resources are freed in this call.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                // Flush errors are logged and not rethrown, so the handle below is still released
                // and the object marked disposed.
                try
                {
                    Flush();
                    // Flush has just cleared the flag, so swapping in 1 returns 1 only if a write
                    // set it again in between; that write is logged and flushed as well.
                    if (Interlocked.Exchange(ref _changedData, 1) == 1)
                    {
                        _logger.Error("Data changed after flush. This should never happen.");
                        Flush();
                    }
                }
                catch (Exception e)
                {
                    _logger.ErrorException(e, "Flush failed");
                }
                _data.Dispose();
                _disposed = true;
            }
        }

        private void FlushInternal()
        {
            _data.File.Flush();
        }
    }
}
