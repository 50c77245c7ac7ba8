using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Threading;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Encryption;
using Replay.Common.Contracts.Storage;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Logging;

namespace Replay.Agent.Implementation.Transfer
{
    /// <summary>
    /// Channel for data exchange between the client and the server.  It's base implementation of the ITransferDataChannel interface plus
    /// exploitation "TransmitFile" function of the Socket class to network traffic optimization
    /// </summary>
    public class TransferDataChannel : ITransferDataChannel, IDisposable
    {
        /// <summary>
        /// Every response starts with one flag byte: 1 for success, 0 for an error.
        /// </summary>
        private const byte SuccessFlag = 1;
        private const byte FailureFlag = 0;
        private readonly ICryptoCodec _cryptoCodec;
        private TcpClient _client;
        private readonly byte[] _resultFlagBuffer = new byte[1];
        private CancellationTokenRegistration _cancellationTokenRegistration;
        private bool _disableTransmitFileFeature;

        private static readonly DataContractSerializer _authResponseSerializer = new DataContractSerializer(typeof(TransferDataAuthenticationResponse));
        private static readonly DataContractSerializer _serverErrorSerializer = new DataContractSerializer(typeof(WCFClientBase.ServerError));
        private static readonly DataContractSerializer _requestSerializer = new DataContractSerializer(typeof(TransferDataRequest));
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Creates an instance of the TransferDataChannel
        /// </summary>
        /// <param name="client"> Syste owner and socket provider </param>
        /// <param name="disableTransmitFileFeature">Switch for LAN/WAN connections, true means LAN </param>
        /// <param name="cryptoCodec">The crypto codec, empty if encryption is disabled</param>
        public TransferDataChannel(TcpClient client, bool disableTransmitFileFeature, ICryptoCodec cryptoCodec)
        {
            _client = client;
            _disableTransmitFileFeature = disableTransmitFileFeature;
            _cryptoCodec = cryptoCodec;

            // TransmitFile sends file bytes without passing through Send, so it cannot be
            // encrypted. An active codec therefore also forces the buffered path.
            if (_disableTransmitFileFeature || _cryptoCodec != null)
            {
                _logger.Trace("TransmitFile function is disabled");
            }
        }

        ~TransferDataChannel()
        {
            // Only the token registration is released here; the client is closed only by an
            // explicit Dispose.
            Dispose(false);
        }

        /// <summary>
        /// IP address and port of the other side of the connection
        /// </summary>
        public EndPoint RemoteEndPoint => _client.Client.RemoteEndPoint;

        /// <summary>
        /// Returns managed TCP Client
        /// </summary>
        protected TcpClient TcpClient => _client;

        /// <summary>
        /// Observes the succesive requests from a client on a server
        /// </summary>
        public IObservable<TransferDataRequest> WhenRequestReceived(CancellationToken cancellationToken)
        {
            //On a client close we have to close the socket
            _cancellationTokenRegistration = cancellationToken.Register(() =>
            {
                _logger.Info("Cancellation token signaled; closing client socket");
                // Closing the socket ends any pending receive, so the request stream stops instead
                // of waiting for more data.
                _client.Client.Close();
            });

            // Register runs the callback at once on an already cancelled token, so the socket is
            // already closed here.
            if(cancellationToken.IsCancellationRequested)
                return Observable.Empty<TransferDataRequest>();

            // Each request is framed as a 4-byte length in BitConverter's host byte order,
            // followed by that many bytes of a serialized TransferDataRequest. A length of zero or
            // less reads no body. Messages are no longer passed on once cancellation is requested.
            return _client.Client.WhenDataReceived(sizeof(Int32))
                    .Select((byte[] rawLength) => new { BinaryStream = rawLength, length = (rawLength.Length < sizeof(Int32)) ? 0 : BitConverter.ToInt32(rawLength, 0) })
                    .SelectMany((b) => Observable.If(() => b.length > 0, _client.Client.WhenDataReceived(b.length).Select(second => second), Observable.Empty<byte[]>()), (b, message) => message)
                    .RepeatUntilEmpty()
                    .TakeWhile(message => !cancellationToken.IsCancellationRequested)
                    .Select(message => message)
                    .Select(rawRequest => (TransferDataRequest)_requestSerializer.ReadObject(new MemoryStream(rawRequest)));
        }

        /// <summary>
        /// Sends an authentication response to a client
        /// </summary>
        public void SendAuthenticationResponse(TransferDataAuthenticationResponse response)
        {
            // Wire order is the flag byte, then a 4-byte length, then the serialized response.
            WriteResultFlag(SuccessFlag);
            SendDataContractResponse(response, _authResponseSerializer);
            _logger.Trace("Send authentication response");
        }

        /// <summary>
        /// Sends a response with a requested data to a client
        /// </summary>
        /// <param name="volume">A volume from which we'd like to take a data</param>
        /// <param name="request">Encapsulates a logic for sent data</param>
        /// <param name="volumeSize"> Is a requested volume size </param>
        /// <param name="dataToSend"> Is an externally provided data buffer. Used when sending data from CBT</param>
        public void SendVolumeDataResponse(IVolume volume, TransferDataIORequest request, ulong volumeSize, AdHocBuffer<byte> dataToSend = null)
        {
            try
            {
                // A failure to bind is ignored; the send proceeds either way.
                ThreadPool.BindHandle(_client.Client.Handle);
            }
            catch (ApplicationException) { }
            try
            {

                //Send a success flag.
                WriteResultFlag(SuccessFlag);
                // Only the plain overload is virtual; the combined and synthetic overloads are
                // private.
                var combineRequest = request as TransferCombineDataIORequest;
                var syntheticRequest = request as TransferDataIOSyntheticRequest;
                if (combineRequest != null)
                    SendData(volume, combineRequest, volumeSize, dataToSend);
                else if (syntheticRequest != null)
                    SendData(volume, syntheticRequest, volumeSize, dataToSend);
                else
                    SendData(volume, request.BlockOffset*Constants.RepositorySectorSize,
                        (ulong)(request.BlockLength*Constants.RepositorySectorSize), volumeSize, dataToSend);

            }
            catch (Exception e)
            {
                // Workaround for TransmitFile crashing with ArgumentException.
                // Not resilient enough against naturally closed sockets, SendBuffer() can have the same issue
                if (e is AggregateException || e is ArgumentException)
                {
                    // The success flag and possibly a length prefix are already on the wire, so
                    // the rest of the stream cannot line up. The connection is closed instead of
                    // sending an error response. This includes the offset-past-volume
                    // ArgumentException.
                    _logger.ErrorException(
                        e,
                        "Sending of volume data at byte offset 0x{0:x}, byte length 0x{1:x} failed",
                        request.BlockOffset*Constants.RepositorySectorSize,
                        request.BlockLength*Constants.RepositorySectorSize);

                    if (_client != null)
                    {
                        _client.Close();
                    }
                }
                else if (e is IOException)
                // Workaround for the volume reader that stops responding when change tracking becomes corrupted.
                {
                    // A read failure here closes the volume for reading, but the connection stays
                    // open and the exception is not rethrown.
                    _logger.WarnException(
                        e,
                        "Reading of volume data at byte offset 0x{0:x}, byte length 0x{1:x} failed",
                        request.BlockOffset * Constants.RepositorySectorSize,
                        request.BlockLength * Constants.RepositorySectorSize);
                    volume.CloseForReading();
                }
                else
                {
                    // Any other exception propagates after the success flag may already have been
                    // sent.
                    throw;
                }
            }
        }

        /// <summary>
        /// Sends an error response
        /// </summary>
        /// <param name="error">Custom server error</param>
        public void SendErrorResponse(WCFClientBase.ServerError error)
        {
            // Wire order is flag 0, then a 4-byte length, then the serialized ServerError.
            WriteResultFlag(FailureFlag);
            SendDataContractResponse(error, _serverErrorSerializer);
            _logger.Trace("Sent error response");
        }

        /// <summary>
        /// Releases a managed code resources
        /// </summary>
        public void Dispose()
        {
            Dispose(/*disposing:*/ true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sends a data to a 
        /// </summary>
        /// <param name="volume">A volume from which we'd like to take a data</param>
        /// <param name="byteOffset"> Offset</param>
        /// <param name="byteLength"> Requested length </param>
        /// <param name="volumeSize"> Is a requested volume size </param>
        /// <param name="dataToSend"> Is an externally provided data buffer. Used when sending data from CBT</param>
        protected virtual void SendData(
            IVolume volume, ulong byteOffset, ulong byteLength, ulong volumeSize, AdHocBuffer<byte> dataToSend = null)
        {
            //Send length of volume data.	
            Send(BitConverter.GetBytes((Int32)byteLength));

            // Don't send bytes outside of the end of the underlying volume.
            ulong underlyingVolumeSizeInBytes = volumeSize;
            ulong zeroLengthInBytes = 0;
            // The length prefix is already sent before this check, so throwing leaves a partial
            // frame. An offset equal to volumeSize is allowed and sends only zeros.
            if (byteOffset > underlyingVolumeSizeInBytes)
            {
                throw new ArgumentException(
                    String.Format(CultureInfo.InvariantCulture,
                        "The requested offset (0x{0:x}) is greater then volume raw capacity (0x{1:x})", byteOffset,
                        underlyingVolumeSizeInBytes));
            }
            if (byteOffset + byteLength > underlyingVolumeSizeInBytes)
            {
                // For example, volumeSize 1000, byteOffset 900 and byteLength 200 read 100 bytes
                // and append 100 zero bytes. The prefix still says 200.
                zeroLengthInBytes = byteOffset + byteLength - underlyingVolumeSizeInBytes;
            }

            // Send actual data.  
            if (dataToSend == null)
                SendRawData(volume, byteOffset, byteLength - zeroLengthInBytes);
            else
                SendBuffer(dataToSend.Block, 0, dataToSend.Length);
            _logger.Trace(
                "Sending of volume data at byte offset 0x{0:x}, byte length 0x{1:x} succeeded",
                byteOffset,
                byteLength);

            // The padding is also appended when dataToSend is supplied, after the whole of that
            // buffer.
            if (zeroLengthInBytes > 0)
            {
                int offsetInBuffer = 0;
                var buffer = new byte[zeroLengthInBytes];
                int dataSend = Send(buffer, offsetInBuffer, (int)zeroLengthInBytes);
                _logger.Trace(
                    "Sending of zero volume data at byte offset 0x{0:x}, byte length 0x{1:x} and data send {2} succeeded",
                    offsetInBuffer, zeroLengthInBytes, dataSend);
            }
        }

        /// <summary>
        ///  Disposes ALL class members
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Disposing a default registration does nothing, so this also holds when
            // WhenRequestReceived was never called.
            _cancellationTokenRegistration.Dispose();
            if (_cryptoCodec != null)
            {
                _logger.Debug("Crypto codec {0} has processed {1} bytes", _cryptoCodec.Id, _cryptoCodec.Count);
            }
            // The client is closed only on explicit disposal, never from the finalizer.
            if (disposing)
            {
                // get rid of managed resources
                if (_client != null)
                {
                    _client.Close();
                    _client = null;
                }
            }
        }

        /// <summary>
        /// Sends a buffer
        /// </summary>
        /// <param name="buffer"> Raw data to send </param>
        /// <param name="offset"> Offset </param>
        /// <param name="length"> Total length </param>
        protected void SendBuffer(byte[] buffer, uint offset, uint length)
        {
            int offsetInBuffer = (int)offset;
            // Socket.Send may accept fewer bytes than requested, so the loop continues from where
            // the last call stopped.
            while (length > 0)
            {
                int dataSend = Send(buffer, offsetInBuffer, (int)length);
                offsetInBuffer += dataSend;
                length -= (uint)dataSend;
            }
        }

        /// <summary>
        /// Sends a raw data
        /// </summary>
        /// <param name="volume"> An interface for data accessing </param>
        /// <param name="offsetInBytes"> Offset </param>
        /// <param name="lengthInBytes"> Total length </param>
        protected virtual void SendRawData(IVolume volume, ulong offsetInBytes, ulong lengthInBytes)
        {
            // The buffered path is used when TransmitFile is switched off, when the range has bad
            // clusters, or when encryption is on. It holds the whole range in memory.
            if (_disableTransmitFileFeature ||
                volume.ContainsBadClusters(offsetInBytes, lengthInBytes) ||
                _cryptoCodec != null)
            {
                using (var buffer = new AdHocBuffer<byte>(new byte[lengthInBytes]))
                {
                    volume.StartRead(buffer, 0, offsetInBytes, lengthInBytes, null).Wait();
                    SendBuffer(buffer.Block, 0, (uint)lengthInBytes);
                }
            }
            else
                volume.Reader.TransmitFile(_client.Client, offsetInBytes, lengthInBytes);
        }


        /// <summary>
        /// Sends data for a request from CBT
        /// </summary>
        /// <param name="volume">A volume from which we'd like to take a data</param>
        /// <param name="request">Encapsulates a logic for sent data</param>
        /// <param name="volumeSize"> Is a requested volume size </param>
        /// <param name="dataToSend"> Is an externally provided data buffer. Used when sending data from CBT</param>
        private void SendData(IVolume volume, TransferCombineDataIORequest request, ulong volumeSize, AdHocBuffer<byte> dataToSend = null)
        {
            //Send length of volume data.	
            uint volumeDataLength = (uint)request.Blocks.Sum(b => b.Length) * Constants.RepositorySectorSize;
            // The prefix is the packed size of all blocks, each block's Length in sectors times
            // RepositorySectorSize.
            Send(BitConverter.GetBytes(volumeDataLength));

            ulong offsetInBytes = request.BlockOffset * Constants.RepositorySectorSize;
            // Only the request's own offset is checked here; each block is clamped to the volume
            // end inside ReadDataInternal.
            if (offsetInBytes > volumeSize)
            {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "The requested offset (0x{0:x}) is greater then volume raw capacity (0x{1:x})", offsetInBytes, volumeSize));
            }

            // Note: while byteLength may not exceed uint Max value, the using an AdHocBuffer will exploit this feature
            using (var sendBuffer = new AdHocBuffer<byte>(new byte[volumeDataLength]))
            {
                if (dataToSend == null)
                {
                    uint offset = 0;
                    foreach (var b in request.Blocks)
                    {
                        // Blocks are packed back to back. The offset advances by bytes actually
                        // read, so a block clamped at the volume end leaves zeros at the buffer's
                        // tail.
                        offset += ReadDataInternal(volume, b.Offset, b.Length, volumeSize, sendBuffer, offset);
                    }
                }
                else
                    dataToSend.CopyTo(dataToSend.Length, 0, sendBuffer, 0);
                // The full announced length is always sent, matching the prefix.
                SendBuffer(sendBuffer.Block, 0, volumeDataLength);
            }
        }

        /// <summary>
        /// Sends only sectors whose MD5 differs from the client's hash. The frame is a 4-byte size
        /// of changed data, then the changed sectors, then one 8-byte block number per changed
        /// sector in the same order. For example, 4 blocks with sectors 1 and 3 changed give 2
        /// sectors followed by BlockOffset+1 and BlockOffset+3.
        /// </summary>
        private void SendData(IVolume volume, TransferDataIOSyntheticRequest request, ulong volumeSize, AdHocBuffer<byte> dataToSend = null)
        {
            uint volumeDataLength = request.BlockLength * Constants.RepositorySectorSize;
            ulong offsetInBytes = request.BlockOffset * Constants.RepositorySectorSize;
            if (offsetInBytes > volumeSize)
            {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "The requested offset (0x{0:x}) is greater then volume raw capacity (0x{1:x})", offsetInBytes, volumeSize));
            }

            // Note: while byteLength may not exceed uint Max value, the using an AdHocBuffer will exploit this feature
            using (var sendBuffer = new AdHocBuffer<byte>(new byte[volumeDataLength]))
            {
                if (dataToSend == null)
                    ReadDataInternal(volume, request.BlockOffset, request.BlockLength, volumeSize, sendBuffer);
                else
                    dataToSend.CopyTo(dataToSend.Length, 0, sendBuffer, 0);

                // Take intersection
                using (MD5 md5 = MD5.Create())
                {
                    // MD5 gives 128 bits, so DataHashes must hold 16 bytes per block, in block
                    // order. Otherwise ArraySegment throws.
                    int hashSize = md5.HashSize / 8;
                    int blockNumberSize = sizeof(ulong);
                    using (var blocksStream = new MemoryStream((int)request.BlockLength * blockNumberSize))
                    {
                        using (var dataStream = new MemoryStream((int)(request.BlockLength * Constants.RepositorySectorSize)))
                        {
                            for (int i = 0; i < request.BlockLength; i++)
                            {
                                var hash = md5.ComputeHash(sendBuffer.Block,
                                    i * (int)Constants.RepositorySectorSize,
                                    (int)Constants.RepositorySectorSize);
                                var expectedHash = new ArraySegment<byte>(request.DataHashes, hashSize * i, hashSize);
                                if (!hash.SequenceEqual(expectedHash))
                                {
                                    blocksStream.Write(
                                        BitConverter.GetBytes(request.BlockOffset + (ulong)i),
                                        0, blockNumberSize);
                                    dataStream.Write(
                                        sendBuffer.Block,
					 i * (int)Constants.RepositorySectorSize,
                                        (int)Constants.RepositorySectorSize);
                                }
                            }

                            Send(BitConverter.GetBytes((uint)dataStream.Length));
                            // GetBuffer may return an array longer than the stream, so only Length
                            // bytes are sent.
                            SendBuffer(dataStream.GetBuffer(), 0, (uint)dataStream.Length);
                            SendBuffer(blocksStream.GetBuffer(), 0, (uint)blocksStream.Length);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read the data from a volume and take into account that it can contain the bad cluster and TransmitFile method should be switched off
        /// </summary>
        /// <param name="volume">A volume from which we'd like to take a data</param>
        /// <param name="blockOffset"> Blocks offset </param>
        /// <param name="blockLength">Blocks length </param>
        /// <param name="volumeSize"> Is a requested volume size </param>
        /// <param name="buffer"> Destination buffer </param>
        /// <param name="offsetInBuffer"> Offset in the destination buffer </param>
        /// <returns></returns>
        private uint ReadDataInternal(IVolume volume, ulong blockOffset, uint blockLength, ulong volumeSize, AdHocBuffer<byte> buffer, uint offsetInBuffer = 0)
        {
            // Precondition: dataOffset must not exceed volumeSize. The clamp below subtracts them
            // as unsigned numbers. For example, offset 900, length 200 and volumeSize 1000 read
            // 100 bytes.
            ulong dataOffset = blockOffset * Constants.RepositorySectorSize;
            uint dataLength = blockLength * Constants.RepositorySectorSize;
            // Don't send bytes outside of the raw volume.

            if (dataOffset + dataLength > volumeSize)
            {
                dataLength = (uint)(volumeSize - dataOffset);
            }

            // Read the data locally and send it (mainly for the WAN connections)
            if (volume.ContainsBadClusters(dataOffset, dataLength) || _disableTransmitFileFeature == true)
                volume.StartRead(buffer, offsetInBuffer, dataOffset, dataLength, null).Wait();
                // Use "Reader" in order to avoid the creation of additional VolumeViews
            else
                volume.Reader.StartRead(buffer, offsetInBuffer, dataOffset, dataLength, null).Wait();
            // The returned count, not the requested length, is what the caller adds to its buffer
            // offset.
            return dataLength;
        }

        /// <summary>
        /// Serializes and sends a given response
        /// </summary>
        /// <typeparam name="T"> Any serealizible type </typeparam>
        /// <param name="response">Data to send</param>
        /// <param name="responseSerializer"> A serializer </param>
        private void SendDataContractResponse<T>(T response, DataContractSerializer responseSerializer)
        {
            using (var memoryStream = new MemoryStream())
            {
                responseSerializer.WriteObject(memoryStream, response);
                // GetBuffer may be longer than the written data, so the stream Length is the frame
                // size.
                byte[] rawResponse = memoryStream.GetBuffer();
                int rawResponseLength = (int)memoryStream.Length;
                Send(BitConverter.GetBytes(rawResponseLength));
                Send(rawResponse, 0, rawResponseLength);
            }
        }

        /// <summary>
        /// Sends result flag
        /// </summary>
        /// <param name="result">Response state</param>
        private void WriteResultFlag(byte result)
        {
            // The shared byte is rewritten before every send.
            _resultFlagBuffer[0] = result;
            Send(_resultFlagBuffer);
        }

        /// <summary>
        /// Sends a raw data with/without encryption
        /// </summary>
        /// <param name="buffer">An source of data</param>
        /// <param name="offset"> Offset </param>
        /// <param name="size"> Size </param>
        private int Send(byte[] buffer, int offset = 0, int? size = null)
        {
            // Every outgoing byte, including flags and length prefixes, passes the codec in send
            // order. A null size means the rest of the buffer from offset.
            if (_cryptoCodec != null)
                _cryptoCodec.Crypt(buffer, offset, size);
            return _client.Client.Send(buffer, offset, size ?? (buffer.Length - offset), SocketFlags.None);
        }
    }
}
