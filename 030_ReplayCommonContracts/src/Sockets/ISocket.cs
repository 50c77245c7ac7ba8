using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Common.Contracts.Sockets
{
    /// <summary>
    /// Interface similar to .NET's Socket for reading from and writing to a network connection
    /// with additional features and simplifications. Unless otherwise noted, all methods can
    /// throw <see cref="SocketException"/> or <see cref="TimeoutException"/> on failure.
    /// </summary>
    /// <remarks>
    /// Not thread-safe. Methods should not be called concurrently.
    /// </remarks>
    public interface ISocket : IDisposable
    {
        /// <summary>
        /// The amount of time that a send or receive call will wait before giving up with
        /// a timeout-based failure.
        /// </summary>
        TimeSpan ReadTimeout { get; set; }

        /// <summary>
        /// The amount of time that a send or receive call will wait before giving up with
        /// a timeout-based failure.
        /// </summary>
        TimeSpan WriteTimeout { get; set; }

        /// <summary>
        /// Disable Nagle's algorithm where any small amounts of data are enqueued, ordered,
        /// and consolidated before being sent.
        /// </summary>
        bool NoDelay { get; set; }

        /// <summary>
        /// Allow the network communication to assume that the remote host is sending and receiving
        /// the data at regular intervals.
        /// </summary>
        bool KeepAlive { get; set; }

        /// <summary>
        /// Receive buffer size for the socket.
        /// </summary>
        int ReceiveBufferSize { get; set; }

        /// <summary>
        /// Send buffer size for the socket.
        /// </summary>
        int SendBufferSize { get; set; }

        /// <summary>
        /// Gets the IP endpoint of the remote host.
        /// </summary>
        IPEndPoint RemoteEndPoint { get; }

        /// <summary>
        /// Gets the IP endpoint of the local host.
        /// </summary>
        IPEndPoint LocalEndPoint { get; }

        #region Receive

        /// <summary>
        /// The Start methods are asynchronous. StartReceive finishes with the number of bytes read,
        /// which may be fewer than size; the Exactly forms wait for the full size.
        /// </summary>
        Task<int> StartReceive(IBuffer<byte> buffer, int size, SocketFlags socketFlags);

        Task StartReceiveExactly(IBuffer<byte> buffer, int size, SocketFlags socketFlags);

        /// <summary>
        /// Blocks until exactly size bytes have arrived; on failure it throws instead of returning
        /// a short count.
        /// </summary>
        void ReceiveExactly(byte[] buffer, int offset, int size, SocketFlags socketFlags);

        /// <summary>
        /// Returns the number of bytes read, which can be less than size.
        /// </summary>
        int Receive(byte[] buffer, int offset, int size, SocketFlags socketFlags);

        int Receive(byte[] buffer, int offset, int size);

        int Receive(byte[] buffer);

        /// <summary>
        /// Pointer overloads write to unmanaged memory; the caller must keep it valid for length
        /// bytes.
        /// </summary>
        int Receive(IntPtr buffer, int length, SocketFlags flags);

        void ReceiveExactly(IntPtr buffer, int length, SocketFlags flags);

        #endregion

        #region Send

        /// <summary>
        /// Completes once size bytes from the buffer have been handed to the socket.
        /// </summary>
        Task StartSend(IBuffer<byte> buffer, int size, SocketFlags socketFlags);

        /// <summary>
        /// Returns the number of bytes sent.
        /// </summary>
        int Send(byte[] buffer, int offset, int size, SocketFlags socketFlags);

        int Send(byte[] buffer, int offset, int size);

        int Send(byte[] buffer);

        int Send(IntPtr buffer, int length, SocketFlags flags);

        #endregion

        /// <summary>
        /// Reads and discards length bytes from the stream.
        /// </summary>
        void Skip(uint length);

        void Close();

        /// <summary>
        /// Close may throw; SafeClose is the form to use during cleanup.
        /// </summary>
        void SafeClose();
    }
}
