/*
 * Reads byte ranges from a block device over a Unix-domain stream socket using the NBD wire
 * format. Each Read sends one read request header in network byte order, then receives a response
 * header and checks its magic and error fields. Only after those checks does it receive exactly
 * the requested number of bytes into the caller's buffer. The socket is created lazily and must be
 * connected by Init, either called directly or through the two-argument constructor, before Read
 * is called. Requests and replies share the one socket with no locking, so one Read must finish
 * before the next starts on the same instance.
 */
namespace Replay.Common.Implementation.Rollback
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Linq;

    using global::Replay.Logging;
    using global::Replay.Common.Contracts.Rollback;
    using global::Replay.Common.Implementation.Sockets;
    using Socket = global::System.Net.Sockets.Socket;

    /// <summary>
    /// Aavdisk data reader.
    /// </summary>
    public class AaVdiskDataReader : IRollbackDataReader
    {
        /// <summary>
        /// Gives names to the response's Error field for the exception message; any value other
        /// than None fails the read, and a value outside this list prints as its number.
        /// </summary>
        private enum NbdError
        {
            None = 0,
            ErrorRun = 1,
            ErrorSend = 2,
            ErrorWrite = 3,
            ErrorSelect = 4,
            ErrorRead = 5,
            ErrorCmd = 6,
        }

        /// <summary>
        /// With sequential layout and Pack = 1 the request marshals to 4 + 4 + 8 + 8 + 4 = 28 bytes
        /// with no padding, and Read sends exactly that many bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct NbdRequest
        {
            public uint Magic;
            public uint Type;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Handle;
            public ulong Offset;
            public uint Length;
        }

        /// <summary>
        /// This header marshals to 4 + 4 + 8 = 16 bytes, and Read receives exactly that many before
        /// any payload.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct NbdResponse
        {
            public uint Magic;
            public uint Error;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Handle;
        }

        /// <summary>
        /// These magic words are compared in host order, after the response's magic has been
        /// converted back from network order.
        /// </summary>
        private const uint NbdRequestMagic = 627086611;
        private const uint NbdResponseMagic = 1732535960;
        private const uint NbdCommandRead = 0;
        private const string SocketNameTemplate = "=aavdisk=translator=driver=";
        /// <summary>
        /// Lazy means no socket exists until Init or Read first touches Value, and Dispose relies
        /// on this to skip a socket that was never created.
        /// </summary>
        private Lazy<Socket> _socket;

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Leaves the socket unconnected, so Init must run before Read.
        /// </summary>
        public AaVdiskDataReader()
        {
            this._socket = new Lazy<Socket>(() => CreateSocket());
        }

        /// <summary>
        /// Connects at once, with the default timeout of 0.
        /// </summary>
        public AaVdiskDataReader(string nbdDevice, string socketDirectory)
        {
            this._socket = new Lazy<Socket>(() => CreateSocket());
            this.Init(nbdDevice, socketDirectory);
        }

        private Socket CreateSocket()
        {
            return new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP);
        }

        /// <summary>
        /// Initialize data reader.
        /// </summary>
        /// <param name="nbdDevice">Nbd device name in GUID form for X-Setup, e.g. "V:".
        /// In Mono environment this is Udev device name for a given AV.</param>
        /// <param name="socketDirectory">Socket directory for aavdisk socket objects for Mono,
        /// e.g. linux host. It is provided as a parameter but may be replaced by the class implementation.</param>
        /// <param name="networkTimeoutInSeconds">Socket timeout in seconds</param>
        public void Init(string nbdDevice, string socketDirectory, uint networkTimeoutInSeconds = 0)
        {
            // Seconds become milliseconds, so 30 gives 30000; the default of 0 leaves send and
            // receive without a time limit.
            this._socket.Value.SendTimeout = (int)(networkTimeoutInSeconds * 1000);
            this._socket.Value.ReceiveTimeout = (int)(networkTimeoutInSeconds * 1000);
            // Only the last '/'-separated segment of the device name is kept, so "/dev/nbd3" with
            // directory "/tmp" gives "/tmp/=aavdisk=translator=driver=nbd3"; a name with no slash
            // is used whole.
            var socketName =
                $"{socketDirectory}/{SocketNameTemplate}{nbdDevice.Split('/').Last()}";
            _logger.Debug("Got AAVdisk socket name for read operations: '{0}'", socketName);

            var endPoint = new global::Mono.Unix.UnixEndPoint(socketName);
            this._socket.Value.Connect(endPoint);
        }

        /// <summary>
        /// Reads data.
        /// </summary>
        /// <param name="buffer">Buffer.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Length.</param>
        public void Read(Byte[] buffer, UInt64 offset, UInt32 length)
        {
            // If Init was never called, touching Value here creates a new socket that is not
            // connected, so the call throws instead of sending.
            if (!this._socket.Value.Connected)
            {
                throw new InvalidOperationException("Aavdisk socket does not initialize");
            }

            if (buffer.Length < length)
            {
                throw new ArgumentException("Buffer cannot be smaller than desired data length to read", nameof(buffer));
            }

            NbdRequest request = new NbdRequest();
            request.Magic = SocketsApi.HostToNetworkOrder(NbdRequestMagic);
            request.Type = SocketsApi.HostToNetworkOrder(NbdCommandRead);
            request.Offset = SocketsApi.HostToNetworkOrder(offset);
            request.Length = SocketsApi.HostToNetworkOrder(length);

            //populating request bytes
            byte[] requestBuffer = new byte[Marshal.SizeOf(request)];
            // The buffer is pinned so StructureToPtr can write through its address; the finally
            // block unpins it even when Send throws.
            var requestGCHandle = GCHandle.Alloc(requestBuffer, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(request, requestGCHandle.AddrOfPinnedObject(), false);

                var bytesToSend = requestBuffer.Length;
                var startIndex = 0;
                // Send can accept fewer bytes than offered; if it takes 20 of the 28, the next
                // pass sends the last 8 starting at index 20.
                while (bytesToSend > 0)
                {
                    var sent = this._socket.Value.Send(requestBuffer, startIndex, bytesToSend, SocketFlags.None);
                    bytesToSend -= sent;
                    startIndex += sent;
                }
            }
            finally
            {
                requestGCHandle.Free();
            }

            //receiving response
            byte[] responseBuffer = new byte[Marshal.SizeOf(typeof(NbdResponse))];
            var bytesToReceive = responseBuffer.Length;
            var receiveStartIndex = 0;
            while (bytesToReceive > 0)
            {
                var received = this._socket.Value.Receive(responseBuffer, receiveStartIndex, bytesToReceive, SocketFlags.None);
                // A zero-byte receive means the peer closed the stream; without this check the
                // loop would never end.
                if (received == 0)
                {
                    throw new IOException("Aavdisk socket has been closed by the remote side");
                }

                bytesToReceive -= received;
                receiveStartIndex += received;
            }

            var responseGCHandle = GCHandle.Alloc(responseBuffer, GCHandleType.Pinned);
            try
            {
                NbdResponse response =
                    (NbdResponse)Marshal.PtrToStructure(responseGCHandle.AddrOfPinnedObject(), typeof(NbdResponse));

                // Only Magic is converted. An Error of 0 reads the same in either byte order, but
                // a nonzero code appears in the message in its raw received form.
                response.Magic = SocketsApi.NetworkToHostOrder(response.Magic);

                if (response.Magic != NbdResponseMagic)
                {
                    throw new InvalidOperationException(
                        $"Failed to read data from core. AAVdisk received magic number '{response.Magic}' " +
                        $"while expected magic number is '{NbdResponseMagic}'. This means data corruption");
                }

                var error = (NbdError)response.Error;
                if (error != NbdError.None)
                {
                    throw new InvalidOperationException(
                        $"Failed to read data from core. AAVdisk received '{error.ToString()}(code = {response.Error})'.");
                }

                //reading data
                bytesToReceive = (int)length;
                // The payload goes straight into the caller's buffer from index 0; bytes past
                // length are left untouched.
                receiveStartIndex = 0;
                while (bytesToReceive > 0)
                {
                    var received = this._socket.Value.Receive(buffer, receiveStartIndex, bytesToReceive, SocketFlags.None);
                    if (received == 0)
                    {
                        throw new IOException("Aavdisk socket has been closed by the remote side");
                    }

                    bytesToReceive -= received;
                    receiveStartIndex += received;
                }
            }
            finally
            {
                responseGCHandle.Free();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Checking IsValueCreated avoids creating a socket only to close it.
            if (this._socket.IsValueCreated)
            {
                this._socket.Value.Close();
                this._socket.Value.Dispose();
            }
        }
    }
}
