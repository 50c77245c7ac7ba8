/*
 * Caches one window of a data source so that small, nearby reads are served from memory. _buffer
 * holds bytes fetched through the read callback starting at _bufferStart, and _bufferLength of
 * them are valid. Read serves requests that lie inside this window from the cache. For requests
 * that straddle either edge or miss it, Read refills the window through the callback and stitches
 * the result together. Requests longer than the cache array bypass it with a one-off read. A
 * recursion-enabled ReaderWriterLockSlim is held as an upgradeable read lock for lookups and
 * escalated to a write lock whenever the window is replaced.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    public class ReadBuffer : IReadBuffer
    {
        /// <summary>
        /// Arguments are the target array, the source offset and the byte count; the result is how
        /// many bytes were actually read, which may be fewer.
        /// </summary>
        private readonly Func<byte[], ulong, uint, uint> _readCallback;
        private readonly byte[] _buffer;
        private readonly ReaderWriterLockSlim _operationLock;
        /// <summary>
        /// With _bufferLength this defines the half-open cached range [_bufferStart, _bufferStart +
        /// _bufferLength).
        /// </summary>
        private ulong _bufferStart;
        private uint _bufferLength;

        public ReadBuffer(Func<byte[], ulong, uint, uint> readCallback, uint bufferSize)
        {
            _readCallback = readCallback;
            _buffer = new byte[bufferSize];
            // Recursion must be allowed because Read takes the upgradeable lock and ReadInternal
            // takes it again on the same thread.
            _operationLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        }

        /// <summary>
        /// The destination at buffer.Ptr plus offsetInBuffer must have room for length bytes; the
        /// return value is how many bytes were written there.
        /// </summary>
        public uint Read(IBuffer buffer, uint offsetInBuffer, ulong offset, uint length)
        {
            if (length > _buffer.Length)
            {
                // The read is larger than our biggest packet. Lock nothing, simply
                // read the full length from phantom using the provided read callback
                // and store it in the buffer provided in the parameters.
                var directReadBuffer = new byte[length];
                var readLength = _readCallback(directReadBuffer, offset, length);
                // Only the bytes the callback actually returned are copied, and that count is
                // returned as is; the cached window is left untouched.
                Marshal.Copy(directReadBuffer, 0, IntPtr.Add(buffer.Ptr, (int)offsetInBuffer), (int)readLength);
                return readLength;
            }

            // enter ReaderWriterLock as an upgradable reader
            _operationLock.EnterUpgradeableReadLock();
            try
            {
                return ReadInternal(buffer, offsetInBuffer, offset, length);
            }
            finally
            {
                _operationLock.ExitUpgradeableReadLock();
            }
        }

        public void Reset()
        {
            // Sets a zero-length window, so any nonempty request afterwards misses the cache and
            // is fetched fresh.
            _operationLock.EnterWriteLock();
            _bufferStart = 0;
            _bufferLength = 0;
            _operationLock.ExitWriteLock();
        }

        /// <summary>
        /// True when the request touches the cached window in any of the three recognised ways, or
        /// is too long for the cache to serve at all.
        /// </summary>
        public bool Overlaps(ulong offset, uint length)
        {
            return InsideBuffer(offset, length) ||
                   StartsBeforeEndsInBuffer(offset, length) ||
                   StartsInEndsAfterBuffer(offset, length) ||
                   length > _buffer.Length;
        }

        private uint ReadInternal(IBuffer buffer, uint offsetInBuffer, ulong offset, uint length)
        {
            return WithReadLock(() =>
            {
                // read buffer is large enough to hold the data and it contains the data inside itself
                if (InsideBuffer(offset, length))
                {
                    // Example: window starting at 1000 and offset 1500 with length 100 copies
                    // cache bytes 500 to 599.
                    var indexInBuffer = offset - _bufferStart;
                    Marshal.Copy(_buffer, (int)indexInBuffer, IntPtr.Add(buffer.Ptr, (int)offsetInBuffer), (int)length);
                    return length;
                }

                // the requested data starts before the current buffer and ends somewhere inside; read the rest
                if (StartsBeforeEndsInBuffer(offset, length))
                {
                    return WithWriteLock(() =>
                    {
                        // Example: window starting at 1000, request at 900 for 300 bytes:
                        // movedLength is 100 and residualLength 200. The first 200 cached bytes go
                        // to destination position 100 before the refill overwrites the cache; the
                        // window is then reloaded from 900 and its first 100 bytes fill the front.
                        // The full length is returned even if the refill came back short.
                        var movedLength = _bufferStart - offset;
                        var residualLength = length - movedLength;
                        Marshal.Copy(_buffer, 0, IntPtr.Add(buffer.Ptr, (int)offsetInBuffer + (int)movedLength), (int)residualLength);
                        _bufferStart = offset;
                        _bufferLength = _readCallback(_buffer, _bufferStart, (uint)_buffer.Length);
                        Marshal.Copy(_buffer, 0, IntPtr.Add(buffer.Ptr, (int)offsetInBuffer), (int)movedLength);
                        return length;
                    });
                }

                // data starts inside the read buffer but ends post; continue with a new read
                if (StartsInEndsAfterBuffer(offset, length))
                {
                    return WithWriteLock(() =>
                    {
                        // Example: window starting at 0 with 4096 valid bytes, request at 4000 for
                        // 200 bytes. That copies the last 96 cached bytes, moves the window to
                        // 4096, reloads it and appends up to 104 more bytes.
                        var localOffset = offset - _bufferStart;
                        var movedLength = _bufferLength - localOffset;
                        var bufferEnd = _bufferStart + _bufferLength;
                        var residualLength = length - movedLength;
                        Marshal.Copy(_buffer, (int)localOffset, IntPtr.Add(buffer.Ptr, (int)offsetInBuffer), (int)movedLength);
                        _bufferStart = bufferEnd;
                        _bufferLength = _readCallback(_buffer, _bufferStart, (uint)_buffer.Length);
                        // If the source returns fewer bytes than still needed, only those are
                        // copied, so the result can be shorter than length.
                        var secondReadLength = residualLength < _bufferLength ? residualLength : _bufferLength;
                        Marshal.Copy(_buffer, 0, IntPtr.Add(buffer.Ptr, (int)offsetInBuffer + (int)movedLength), (int)secondReadLength);
                        return (uint)(movedLength + secondReadLength);
                    });
                }

                // oh well, read buffer is too small to hold the data; simply read full amount of data
                return WithWriteLock(() =>
                {
                    // The window is rebuilt at the requested offset, so later reads just after
                    // this one hit the cache.
                    _bufferStart = offset;
                    _bufferLength = _readCallback(_buffer, _bufferStart, (uint)_buffer.Length);
                    var finalLength = length < _bufferLength ? length : _bufferLength;
                    Marshal.Copy(_buffer, 0, IntPtr.Add(buffer.Ptr, (int)offsetInBuffer), (int)finalLength);
                    return finalLength;
                });
            });
        }

        /// <summary>
        /// The request begins inside the window and runs past its end.
        /// </summary>
        private bool StartsInEndsAfterBuffer(ulong offset, ulong length)
        {
            return offset >= _bufferStart && offset < _bufferStart + _bufferLength && offset + length > _bufferStart + _bufferLength;
        }

        /// <summary>
        /// The request begins before the window and ends inside it.
        /// </summary>
        private bool StartsBeforeEndsInBuffer(ulong offset, ulong length)
        {
            return offset < _bufferStart && offset + length > _bufferStart && offset + length <= _bufferStart + _bufferLength;
        }

        /// <summary>
        /// The request lies entirely inside the window.
        /// </summary>
        private bool InsideBuffer(ulong offset, ulong length)
        {
            return offset >= _bufferStart && offset + length <= _bufferStart + _bufferLength;
        }

        /// <summary>
        /// Called from inside the upgradeable read lock, which is the one state from which
        /// ReaderWriterLockSlim allows taking the write lock.
        /// </summary>
        private T WithWriteLock<T>(Func<T> action)
        {
            _operationLock.EnterWriteLock();
            try
            {
                return action();
            }
            finally
            {
                _operationLock.ExitWriteLock();
            }
        }

        private T WithReadLock<T>(Func<T> action)
        {
            _operationLock.EnterUpgradeableReadLock();
            try
            {
                return action();
            }
            finally
            {
                _operationLock.ExitUpgradeableReadLock();
            }
        }
    }
}
