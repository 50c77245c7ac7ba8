/*
 * Reads files on Linux for the native reader contract with managed FileStreams, plus a native
 * libaafmap call for on-disk extents. Open polls for the file before building a reader around an
 * opened stream. Asynchronous reads open their own stream per call and copy the bytes into the
 * caller's IBuffer on completion. TransmitFile and ReadAndCopy serve ranges synchronously, and
 * TransmitFile reads through the shared stream under a lock on it. The transmit methods return
 * tasks that are already finished by the time they return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Mono.Unix.Native;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;
using Replay.Logging;

namespace Replay.Common.Implementation.Win32Api
{
    /// <summary>
    /// A wrapper class for reading files on Linux
    /// </summary>
    public class LinuxIOReader : INativeIOReader
    {
        private readonly string _filename;
        private FileStream _fileStream;
        /// <summary>
        /// Cached length; 0 means not yet read, so an empty file is measured again on every call.
        /// </summary>
        private ulong _fileSize;
        private bool _disposed;

        public LinuxIOReader(string filename, FileStream stream)
        {
            _filename = filename;
            _fileStream = stream;
        }

        /// <summary>
        /// Makes up to 10 attempts, sleeping 200 ms after each one where the file is missing or
        /// access is denied, so it waits about 2 s at most before logging and returning null. Any
        /// other exception is logged and ends the loop at once, also giving null.
        /// </summary>
        public static INativeIOReader Open(string name, bool unbuffered)
        {
            int retryCount = 0;
            while (retryCount < 10)
            {
                try
                {
                    if (File.Exists(name))
                    {
                        // The stream is handed to the reader, which closes it on Dispose; it is
                        // closed here only if construction throws.
                        FileStream fileStream = File.OpenRead(name);
                        try
                        {
                            return new LinuxIOReader(name, fileStream);
                        }
                        catch
                        {
                            fileStream.Close();
                            fileStream.Dispose();
                            throw;
                        }
                    }
                    retryCount++;
                    Thread.Sleep(200);
                }
                catch (UnauthorizedAccessException)
                {
                    retryCount++;
                    Thread.Sleep(200);
                }
                catch (Exception e)
                {
                    _logger.ErrorException(e, "Could not open '{0}' for reading", name);
                    break;
                }
            }
            _logger.Error("Could not open '{0}' for reading", name);
            return null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (_fileStream != null)
                {
                    _fileStream.Close();
                    _fileStream.Dispose();
                    _fileStream = null;
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// This reader exposes no IFileHandle; callers get null.
        /// </summary>
        public IFileHandle FileHandle
        {
            get { return null; }
        }

        /// <summary>
        /// A missing file yields an empty list without a native call; otherwise the extents come
        /// from libaafmap.
        /// </summary>
        public static IEnumerable<ClusterExtent> GetExtents(string file)
        {
            return !File.Exists(file) ?
                new List<ClusterExtent>() :
                LibAaFmap.GetFileExtents(file);
        }

        /// <summary>
        /// An empty file returns no extents without calling the native library.
        /// </summary>
        public IEnumerable<ClusterExtent> GetExtents()
        {
            return GetFileSize() <= 0 ?
                new List<ClusterExtent>() :
                LibAaFmap.GetFileExtents(_filename);
        }

        /// <summary>
        /// Always empty; no bad clusters are reported.
        /// </summary>
        public IEnumerable<ClusterExtent> GetBadClusters()
        {
            return new List<ClusterExtent>();
        }

        /// <summary>
        /// Reads the shared stream's Length on first use and caches it; once a nonzero size is
        /// cached, later growth of the file is not reflected.
        /// </summary>
        public ulong GetFileSize()
        {
            if (_fileSize == 0)
            {
                _fileSize = (ulong)_fileStream.Length;
            }
            return _fileSize;
        }

        /// <summary>
        /// Same value as GetFileSize; no separate valid-data length is tracked.
        /// </summary>
        public ulong GetFileValidDataLength()
        {
            return GetFileSize();
        }

        /// <summary>
        /// Reads up to length bytes at file position offset into a temporary array, then EndRead
        /// copies them into buffer at offsetIntoBuffer. The task carries state as its AsyncState
        /// and faults if the completion throws.
        /// </summary>
        public Task<NativeIOOp> StartRead(IBuffer<byte> buffer, uint offsetIntoBuffer, ulong offset, ulong length, object state)
        {
            TaskCompletionSource<NativeIOOp> tcs = new TaskCompletionSource<NativeIOOp>(state);
            byte[] blockData = new byte[length];
            // Each call opens its own stream, so concurrent reads share no file position with each
            // other or with TransmitFile.
            FileStream readStream = File.OpenRead(_filename);
            try
            {
                readStream.Seek((long)offset, SeekOrigin.Begin);
                // A single BeginRead may return fewer than length bytes; the result's Length
                // reports the count actually read.
                readStream.BeginRead(blockData, 0, (int)length, ar =>
                {
                    try
                    {
                        NativeIOOp result = EndRead(readStream, ar, buffer, offsetIntoBuffer, blockData, offset);
                        tcs.TrySetResult(result);
                    }
                    catch (Exception e)
                    {
                        tcs.TrySetException(e);
                    }
                    finally
                    {
                        // The per-call stream is disposed in the completion, whether the copy
                        // succeeded or failed.
                        readStream.Dispose();
                    }
                }, state);
            }
            catch (Exception e)
            {
                // If the seek or BeginRead throws, the completion will not run, so the stream is
                // disposed here before rethrowing.
                _logger.ErrorException(e, "Failed to seek and begin read on {0}", _filename);
                readStream.Dispose();
                throw;
            }
            return tcs.Task;
        }

        /// <summary>
        /// Copies the range through its own stream, writing each chunk as it arrives and stopping
        /// early at end of file. For example, a length of 10 with only 6 bytes left past readOffset
        /// writes 6 bytes and returns without error.
        /// </summary>
        public void ReadAndCopy(ulong readOffset, ulong length, BinaryWriter destination)
        {
            byte[] buffer = new byte[length];
            int remaining = (int)length;
            int totalReadCount = 0;
            using (FileStream fileStream = File.OpenRead(_filename))
            {
                fileStream.Seek((long) readOffset, SeekOrigin.Begin);
                while (remaining > 0)
                {
                    int readCount = fileStream.Read(buffer, totalReadCount, remaining);
                    if (readCount == 0)
                    {
                        // Reached end of file.
                        break;
                    }
                    destination.Write(buffer, totalReadCount, readCount);
                    totalReadCount += readCount;
                    remaining -= readCount;
                }
		        // Flushes once after the loop, including when nothing was read.
		        destination.Flush();
            }
        }

        /// <summary>
        /// Sends exactly length bytes from file position offset over the socket, or throws
        /// InvalidOperationException. The whole range is buffered in memory first, so memory use
        /// equals length.
        /// </summary>
        public void TransmitFile(Socket socket, ulong offset, ulong length)
        {
            IPEndPoint remote = (IPEndPoint)socket.RemoteEndPoint;
            byte[] buffer;
            try
            {
                buffer = new byte[length];
            }
            catch (OutOfMemoryException error)
            {
                _logger.Debug("Got OutOfMemory while allocating buffer with length of {2} to read file {0}, at offset of {1}. \n Error message: {3}",
                    _filename, offset, length, error.Message);
                throw;
            }
            int readCount = 0;
            // Locking the shared stream keeps each Seek together with its reads when several
            // transmits run at once.
            lock (_fileStream)
            {
                _fileStream.Seek((long)offset, SeekOrigin.Begin);
                // Reads repeat until the range is filled or end of file is reached. Any shortfall
                // past end of file is sent as zeros.
                while (readCount < (int)length)
                {
                    int count = _fileStream.Read(buffer, readCount, (int)length - readCount);
                    if (count == 0)
                    {
                        break;
                    }
                    readCount += count;
                }
            }
            // For example, a length of 4096 with 1000 bytes read sends 3096 zero bytes after the
            // data.
            if (readCount < (int)length)
            {
                _logger.Trace("Read count {0} was less than expected length {1}, padding with zeros", readCount, length);
            }
            int totalBytesSent = 0;
            // Locking the socket keeps this range's sends contiguous against other transmits on
            // the same socket.
            lock (socket)
            {
                while (totalBytesSent < (int)length)
                {
                    int bytesSent = socket.Send(buffer, totalBytesSent, (int)length - totalBytesSent, SocketFlags.None);
                    // A send of 0 bytes stops the loop, and the check below then throws.
                    if (bytesSent == 0)
                    {
                        break;
                    }
                    totalBytesSent += bytesSent;
                }
            }
            if (totalBytesSent != (int)length)
            {
                throw
                    new InvalidOperationException("Not all data was sent");
            }
        }

        /// <summary>
        /// Runs TransmitFile synchronously and returns an already finished task. The task is
        /// completed with a NativeIOOp of the offset and length on success and faulted on
        /// InvalidOperationException; null is returned on OutOfMemoryException. Other exceptions
        /// propagate to the caller.
        /// </summary>
        public Task<NativeIOOp> StartTransmitFileDirectly(Socket socket, ulong offset, ulong length, object state)
        {
            TaskCompletionSource<NativeIOOp> tcs = new TaskCompletionSource<NativeIOOp>(state);
            try
            {
                TransmitFile(socket, offset, length);
            }
            catch (OutOfMemoryException error)
            {
                _logger.Debug("Got OutOfMemory while allocating buffer with length of {2} to read file {0}, at offset of {1}. \n Error message: {3}",
                    _filename, offset, length, error.Message);
                //Not setting result here, since if we'll get an exception, we'll expect that the connection would die as well
                return null;
            }
            catch (InvalidOperationException error)
            {
                tcs.TrySetException(error);
                return tcs.Task;
            }
            // The result carries no buffer, only the offset and length sent.
            NativeIOOp result = new NativeIOOp
            {
                Length = length,
                Offset = offset
            };
            tcs.TrySetResult(result);
            return tcs.Task;
        }

        public Task<NativeIOOp> StartTransmitFile(Socket socket, ulong offset, ulong length, object state)
        {
            // Same behavior as StartTransmitFileDirectly.
            return StartTransmitFileDirectly(socket, offset, length, state);
        }

        /// <summary>
        /// Finishes the BeginRead, then copies the bytes read into originalBuffer at
        /// offsetIntoBuffer, locking its pointer only for the copy. Null or unfinished async
        /// results are rejected before EndRead is called.
        /// </summary>
        private NativeIOOp EndRead(FileStream stream, IAsyncResult asyncResult, IBuffer<byte> originalBuffer,
                                   ulong offsetIntoBuffer, byte[] dataBuffer, ulong offset)
        {
            if (asyncResult == null)
            {
                throw new ArgumentException(Win32ApiLocalization.IasyncResultCannotBeNulll, "asyncResult");
            }
            if (!asyncResult.IsCompleted)
            {
                throw new InvalidOperationException(Win32ApiLocalization.ThisClassDoesnQuiteFollowDotNetYouMustRecieveCall);
            }
            int readCount = stream.EndRead(asyncResult);
            NativeIOOp result = new NativeIOOp
            {
                Buffer = originalBuffer,
                Length = (ulong)readCount,
                Offset = offset
            };
            IntPtr resultPtr = IntPtr.Add(result.LockPtr(), (int)offsetIntoBuffer);
            try
            {
                Marshal.Copy(dataBuffer, 0, resultPtr, readCount);
            }
            finally
            {
                // Unlocked in finally, so a failed copy does not leave the buffer locked.
                result.UnlockPtr();
            }
            return result;
        }

        #region Native methods for advanced Api

        /// <summary>
        /// P/Invoke bindings to libaafmap that turn a file's native extent array into ClusterExtent
        /// values.
        /// </summary>
        private static class LibAaFmap
        {
            [DllImport("libaafmap", EntryPoint = "aafmap_get_file_extents")]
            private static extern LibAaFmapErrorCodes AaFmapGetFileExtents(
                [MarshalAs(UnmanagedType.LPStr)] string filePath,
                ref uint numExtents,
                out IntPtr extents);

            [DllImport("libaafmap", EntryPoint = "aafmap_free_file_extents")]
            private static extern void AaFmapFreeFileExtents(IntPtr extents);

            /// <summary>
            /// Returns extents in native order, taking only the block offset and block length of
            /// each entry.
            /// </summary>
            public static IEnumerable<ClusterExtent> GetFileExtents(string filePath)
            {
                List<ClusterExtent> results = new List<ClusterExtent>();
                Errno nativeErrorCode = default(Errno);

                GCHandle returnedHandleForRelease = GCHandle.Alloc(IntPtr.Zero, GCHandleType.Pinned);

                try
                {
                    uint extentCount = 0;
                    IntPtr aaFmapExtents = returnedHandleForRelease.AddrOfPinnedObject();
                    LibAaFmapErrorCodes result = AaFmapGetFileExtents(filePath, ref extentCount, out aaFmapExtents);
                    // errno is captured right after the call, before any other call could change
                    // it.
                    nativeErrorCode = Stdlib.GetLastError();

                    if (LibAaFmapErrorCodes.AAFMAP_NOERR != result)
                    {
                        string error = Stdlib.strerror(nativeErrorCode);
                        throw new InvalidOperationException(String.Format(Win32ApiLocalization.Culture,
                            "Call to AaFmapGetFileExtents failed with error '{0} - {1}'", nativeErrorCode, error));
                    }

                    // A null array with a count of 0 is accepted and yields an empty list.
                    if (IntPtr.Zero == aaFmapExtents && 0 != extentCount)
                    {
                        throw new InvalidOperationException(String.Format(Win32ApiLocalization.Culture,
                            "AaFmapGetFileExtents returned empty pointer, extents count '{0}'", extentCount));
                    }

                    IntPtr currentExtent = aaFmapExtents;
                    // Steps through the native array by the struct size, 32 bytes for four packed
                    // ulongs, so extent i is read at base + 32 * i.
                    for (int i = 0; i < extentCount; ++i)
                    {
                        LibAaFmapExtent aaFmapExtent =
                            (LibAaFmapExtent)Marshal.PtrToStructure(currentExtent, typeof(LibAaFmapExtent));
                        ClusterExtent replayExtent = new ClusterExtent
                        {
                            ClusterOffset = aaFmapExtent.BlockOffset,
                            ClusterLength = aaFmapExtent.BlockLength
                        };
                        results.Add(replayExtent);
                        currentExtent = IntPtr.Add(currentExtent, Marshal.SizeOf(typeof(LibAaFmapExtent)));
                    }

                    // The native array is released through the library's own free function once
                    // its entries are copied.
                    if (IntPtr.Zero != aaFmapExtents)
                    {
                        AaFmapFreeFileExtents(aaFmapExtents);
                    }
                }
                finally
                {
                    if (returnedHandleForRelease.IsAllocated)
                    {
                        returnedHandleForRelease.Free();
                    }
                }
                return results;
            }

            // ReSharper disable InconsistentNaming
            private enum LibAaFmapErrorCodes
            {
                /// <summary>
                /// 0 is the only success code; the other members take 1 through 6 in declaration
                /// order.
                /// </summary>
                AAFMAP_NOERR = 0,
                AAFMAP_EINVALPAR,
                AAFMAP_EMOREDATA,
                AAFMAP_ENOTFOUND,
                AAFMAP_NOMEM,
                AAFMAP_EIOCTL,
                AAFMAP_EUNKNOWN
            }

            // ReSharper restore InconsistentNaming

            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            private struct LibAaFmapExtent
            {
                /// <summary>
                /// Sequential layout with Pack = 1 fixes the field order and leaves no padding,
                /// which PtrToStructure relies on to read each native entry.
                /// </summary>
                public ulong ByteOffset;
                public ulong BlockOffset;
                public ulong ByteLength;
                public ulong BlockLength;
            }
        }

        #endregion

        /// <summary>
        /// Static, so the static Open can log as well.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
    }
}
