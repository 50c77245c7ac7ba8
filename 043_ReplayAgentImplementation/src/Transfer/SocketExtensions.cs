/*
 * Reads exactly the requested number of bytes from a socket as an observable that yields one
 * value, by issuing repeated asynchronous receives until the buffer is full or the peer sends a
 * zero-length read. Each receive fills the next unfilled part of one shared buffer. A running
 * remainder and a shutdown flag decide whether the loop goes on. When the loop ends, the filled
 * buffer is emitted once and the sequence completes. A peer shutdown, or a shutdown, disconnect or
 * reset socket error, ends it with completion and no value.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Net.Sockets;

namespace Replay.Agent.Implementation.Transfer
{
    /// <summary>
    /// Class extends the Socket class by some useful features
    /// </summary>
    public static class SocketExtensions
    {
        /// <summary>
        /// Observes data from the socket
        /// </summary>
        /// <param name="socket">Extended socket</param>
        /// <param name="byteCount">Requested data size</param>
        public static IObservable<byte[]> WhenDataReceived(this Socket socket,
            int byteCount)
        {
            return socket.WhenDataReceived(byteCount, SocketFlags.None);
        }

        /// <summary>
        /// Observes data from the socket
        /// </summary>
        /// <param name="socket">Extended socket</param>
        /// <param name="byteCount">Requested data size</param>
        /// <param name="flags">Socket flags</param>
        public static IObservable<byte[]> WhenDataReceived(this Socket socket,
            int byteCount,
            SocketFlags flags)
        {
            return Observable.Create<byte[]>(
                observer =>
                {
                    try
                    {
                        var whenDataReceivedNoTimeout =
                            Observable.FromAsyncPattern
                                <byte[], int, int, SocketFlags, int>(socket.BeginReceive,
                                    socket.EndReceive);

                        var whenDataReceived = whenDataReceivedNoTimeout;

                        // Zero and -1 both mean the socket has no receive timeout, so only a
                        // positive setting wraps each receive in a timeout; when it expires, a
                        // TimeoutException reaches the observer through OnError.
                        if (socket.ReceiveTimeout != 0 && socket.ReceiveTimeout != -1)
                        {
                            whenDataReceived = (readBuffer, offset, length, socketFlags) =>
                                whenDataReceivedNoTimeout(readBuffer, offset, length, socketFlags)
                                    .Timeout(TimeSpan.FromMilliseconds(socket.ReceiveTimeout));
                        }

                        var buffer = new byte[byteCount];
                        // Example: for byteCount 4, a first read of 3 bytes leaves remainder 1, so
                        // the next receive writes 1 byte at offset 3.
                        var remainder = byteCount;

                        // Close connection if an empty packet was sent == (read == 0)
                        var shutdown = false;
                        // Defer rebuilds the offset and length on each pass, so every receive sees
                        // the remainder left by the one before it. The AsyncSubject keeps only the
                        // last read count, so the selector maps to the buffer once, after the loop
                        // ends.
                        return Observable.While(() => remainder > 0 && !shutdown,
                                Observable.Defer(() => whenDataReceived(buffer, byteCount - remainder, remainder, flags)
                                    .Do(read =>
                                    {
                                        remainder -= read;
                                        // A zero-byte read means the peer closed its side; the
                                        // flag stops the loop and turns the result into null, so
                                        // nothing is emitted.
                                        if (read == 0)
                                        {
                                            shutdown = true;
                                        }
                                    })))
                            .Multicast(() => new AsyncSubject<int>(), (whenCompleted) => whenCompleted.Select((_) => (!shutdown) ? buffer : null))
                            .Subscribe(
                            (next) => { if (next != null) observer.OnNext(next); },
                            (ex) =>
                            {
                                SocketException socketException = ex as SocketException;
                                if (socketException != null)
                                {
                                    // These codes mean the connection has ended, so they are
                                    // treated as the end of the stream rather than as a failure.
                                    if (socketException.SocketErrorCode == SocketError.Shutdown ||
                                        socketException.SocketErrorCode == SocketError.Disconnecting ||
                                        socketException.SocketErrorCode == SocketError.ConnectionReset)
                                    {
                                        observer.OnCompleted();
                                        return;
                                    }
                                }
                                observer.OnError(ex);
                            },
                            observer.OnCompleted);
                    }
                    catch (Exception ex)
                    {
                        // Errors thrown while setting up are passed to the observer rather than
                        // thrown to the subscriber.
                        observer.OnError(ex);
                    }
                    return Disposable.Empty;
                });
        }
    }
}
