/*
 * Serves one client data connection: requests arriving on the channel's observable stream are
 * handled one at a time in HandleRequest, and the connection's Task ends when that stream
 * completes or faults. Every request except Authenticate must carry a digest response computed
 * over the XML-serialized IO part of the request, which AuthenticateRequest checks with the
 * per-connection authenticator. ReadData requests are matched to a volume from the shared map,
 * checked, and answered by the channel, which sends the volume data. A failure in a single request
 * is sent back as an error response and does not end the connection. The owner calls StartHandling
 * once, may call Abort, and disposes the connection after Task finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Runtime.Serialization;
using System.ServiceModel.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Replay.Agent.Contracts.Transfer;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api.NativeTypes;
using Replay.Common.Implementation.Storage;
using Replay.Localization.Base.Contracts;
using Replay.Logging;

namespace Replay.Agent.Implementation.Transfer
{
    public sealed class TransferDataConnection : IDisposable
    {
        /// <summary>
        /// Shared by all connections; its output bytes are what the digest check hashes, so a
        /// change to the contract type changes what gets authenticated.
        /// </summary>
        private static readonly DataContractSerializer _dataIoRequestSerializer = new DataContractSerializer(typeof(TransferDataIORequest));
        /// <summary>
        /// Volumes this transfer may read; a ReadData request naming any other volume is rejected.
        /// </summary>
        private readonly Dictionary<VolumeName, IVolume> _volumes;

        private ITransferDataChannel _channel;
        private IDigestAuthenticatorServer _authenticator;
        /// <summary>
        /// Backs the public Task: completed with null when the stream ends normally, faulted on a
        /// start failure or stream error; TrySet keeps a second outcome from throwing.
        /// </summary>
        private TaskCompletionSource<object> _tcs;

        private IDisposable _requestsSubscription;
        private CancellationTokenSource _cts;

        #region static fields
        private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        #endregion

        /// <summary>
        /// Links the caller's token with a local source, so either that token or Abort stops
        /// request handling. The endpoint is copied here so it stays available for logging after
        /// Dispose has released the channel.
        /// </summary>
        public TransferDataConnection(Dictionary<VolumeName, IVolume> volumes, CancellationToken cancellationToken,
                                      ITransferDataChannel channel, IDigestAuthenticatorServer authenticator)
        {
            _cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

            _volumes = volumes;
            _channel = channel;
            _authenticator = authenticator;

            _tcs = new TaskCompletionSource<object>();

            RemoteEndPoint = _channel.RemoteEndPoint;
        }

        #region Properties
        public Task Task
        {
            get { return _tcs.Task; }
        }

        public EndPoint RemoteEndPoint { get; private set; }

        public CancellationToken Token
        {
            get { return _cts.Token; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Subscribes the three handlers to the channel's request stream and keeps the subscription
        /// so Dispose can detach it. If subscribing throws, the Task faults so an owner waiting on
        /// it is released.
        /// </summary>
        public void StartHandling()
        {
            try
            {
                _logger.Trace("Starting to handle transfer data connection from {0}", RemoteEndPoint);
                var connectionEnded = _channel.WhenRequestReceived(_cts.Token);
                _requestsSubscription = connectionEnded.Subscribe(HandleRequest, HandleException, HandleCompletion);
            }
            catch (Exception e)
            {
                _logger.ErrorException(e, "Error starting to handle transfer data connection from {0}", RemoteEndPoint);
                _tcs.TrySetException(e);
            }
        }

        /// <summary>
        /// Cancels the linked source; the channel's stream was given this token, and HandleRequest
        /// refuses further requests with OperationCanceledException, which is reported to the
        /// client as an error.
        /// </summary>
        public void Abort()
        {
            _cts.Cancel();
        }

        /// <summary>
        /// Detaches from the stream first, then releases the channel and token source; nulling each
        /// field makes a second call do nothing. The Task is left as it is.
        /// </summary>
        public void Dispose()
        {
            if (_requestsSubscription != null)
            {
                _requestsSubscription.Dispose();
                _requestsSubscription = null;
            }

            if (_channel != null)
            {
                _channel.Dispose();
                _channel = null;
            }

            if (_cts != null)
            {
                _cts.Dispose();
                _cts = null;
            }
        }
        #endregion

        private void HandleRequest(TransferDataRequest request)
        {
            // Pushes the endpoint into the logging context for the length of the request, so every
            // log line below carries it.
            using (NDC.PushNameValuePair("RemoteEndPoint", RemoteEndPoint))
            {
                _logger.Trace("Handling {0} request", request.Operation);
                try
                {
                    // Cancellation is checked per request; the exception goes through the catch
                    // below and becomes an error response.
                    _cts.Token.ThrowIfCancellationRequested();
                    // Only Authenticate is exempt, because it is the request that returns the
                    // nonce, opaque and realm the client needs before signing any other request.
                    if (request.Operation != TransferDataOperation.Authenticate
                    && !AuthenticateRequest(request))
                    {
                        _logger.Error("Failed to authenticate request");
                        throw new SecurityAccessDeniedException();
                    }
                    switch (request.Operation)
                    {
                        case TransferDataOperation.Authenticate:
                            _logger.Trace("Generating digest authentication challenge");
                            string realm, nonce, opaque;
                            // A new challenge is generated on every Authenticate request, from
                            // this connection's own authenticator.
                            _authenticator.GenerateChallenge(out realm, out nonce, out opaque);
                            var response = new TransferDataAuthenticationResponse()
                            {
                                Nonce = nonce,
                                Opaque = opaque,
                                Realm = realm
                            };
                            _channel.SendAuthenticationResponse(response);
                            break;
                        case TransferDataOperation.ReadData:
                            _logger.Trace("Reading 0x{0:x} blocks at block offset 0x{1:x} from volume '{2}'", request.IO.BlockLength, request.IO.BlockOffset, request.IO.VolumeName);
                            // Scans the map comparing keys with == rather than using a dictionary
                            // lookup; no match gives null, which is rejected below.
                            var volume = _volumes.Where(vi => vi.Key == request.IO.VolumeName).Select(vi => vi.Value).SingleOrDefault();
                            if (volume == null)
                            {
                                var message = SafeFormatter.Format(TransferLocalization.Culture, TransferLocalization.ReceivedRequestToVolumeThatIsNotPartOfTransferException, request.IO.VolumeName);
                                _logger.Error(message);
                                throw new ArgumentException(message, "request");
                            }

                            AdHocBuffer<byte> swapHeaderBuffer = null;

                            // Only VolumeLinux instances can be served; any other IVolume fails
                            // the request even though it was found in the map.
                            var linuxVolume = volume as VolumeLinux;
                            if (linuxVolume == null)
                            {
                                var message = SafeFormatter.Format(TransferLocalization.Culture, "Failed to get linux volume object for volume '{0}'", request.IO.VolumeName);
                                _logger.Error(message);
                                throw new TransferFailedException(message);
                            }

                            // Swap volumes skip the closed-for-reading check and get a generated
                            // swap header instead.
                            if (linuxVolume.IsSwap)
                            {
                                LinuxSwapHeader header = new LinuxSwapHeader();
                                header.GenerateHeader(linuxVolume.RawCapacity, linuxVolume.Uuid, true);
                                // Zero-filled buffer of 8192 bytes per requested block, e.g.
                                // BlockLength 2 gives 16384 bytes; the header struct is written
                                // into it and the buffer is passed along with the response.
                                swapHeaderBuffer = new AdHocBuffer<byte>(new byte[request.IO.BlockLength * 8192]);
                                swapHeaderBuffer.WriteStructure(ref header);
                            }
                            else if (volume.IsClosedForReading())
                            {
                                var message = SafeFormatter.Format(TransferLocalization.Culture, TransferLocalization.VolumeDatastoreDepleted, request.IO.VolumeName);
                                _logger.Error(message);
                                throw new TransferFailedException(message);
                            }

                            // With a reader the reported size is the reader's file size; without
                            // one the partition size is used.
                            var size = volume.Reader != null ? volume.Reader.GetFileSize() : linuxVolume.PartitionSize;

                            // The channel sends the requested range itself; the header buffer is
                            // null for every volume that is not swap.
                            _channel.SendVolumeDataResponse(volume, request.IO, size, swapHeaderBuffer);
                            break;
                        default:
                            {
                                var message = SafeFormatter.Format(TransferLocalization.Culture, TransferLocalization.UnrecognizedTransferDataOperationException, request.Operation);
                                _logger.Error(message);
                                throw new ArgumentException(message, "request");
                            }
                    }
                }
                catch (Exception exception)
                {
                    // Any failure, including failed authentication, cancellation, an unknown
                    // volume or operation, is logged and turned into a ServerError response. The
                    // exception is not rethrown, so the stream and the connection stay open for
                    // the next request.
                    _logger.ErrorException(exception, "Caught exception handling request");

                    var serverError = new WCFClientBase.ServerError(exception);
                    // If sending the error fails as well, that is only logged, so this handler
                    // never throws back into the observable.
                    try
                    {
                        _channel.SendErrorResponse(serverError);
                    }
                    catch (Exception e)
                    {
                        _logger.ErrorException(e, "Error processing handling request's exception");
                    }
                }
            }
        }

        /// <summary>
        /// Builds the bytes to hash from request.IO and passes all of them, with the client's
        /// digest fields, to the authenticator. A null Authentication throws here, and
        /// HandleRequest reports that as an error.
        /// </summary>
        private bool AuthenticateRequest(TransferDataRequest request)
        {
            var requestBuffer = GetIoRequestBuffer(request.IO);
            if (!_authenticator.AuthenticateRequest(
                request.Authentication.UserName,
                request.Authentication.Nonce,
                request.Authentication.Opaque,
                request.Authentication.ClientNonce,
                request.Authentication.NonceCounter,
                request.Authentication.Response,
                requestBuffer, 0, requestBuffer.Length))
            {
                _logger.Error("Received request from {0} which fails authentication; this may be indicative of an attack attempt", RemoteEndPoint);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Produces the byte form of an IO request that the digest covers: DataContract XML read
        /// back as a string, with the root element's two namespace declarations put in a fixed
        /// order, then encoded as ASCII. A change to the serializer output, the replaced text or
        /// the encoding changes the hashed bytes and so the outcome of authentication.
        /// </summary>
        private static byte[] GetIoRequestBuffer(TransferDataIORequest request)
        {
            byte[] requestBuffer = null;
            using (var memoryStream = new MemoryStream())
            {
                _dataIoRequestSerializer.WriteObject(memoryStream, request);
                using (var reader = new StreamReader(memoryStream))
                {
                    // Rewinds after writing; otherwise the reader would start at the end and
                    // return an empty string.
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    var requestString = reader.ReadToEnd();
                    requestString = requestString.Replace("<transferDataIoRequest xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://ralridor.com/management/api/2010/05\">", "<transferDataIoRequest xmlns=\"http://ralridor.com/management/api/2010/05\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">");
                    requestBuffer = Encoding.ASCII.GetBytes(requestString);
                }
            }
            return requestBuffer;
        }

        /// <summary>
        /// Terminal error from the request stream. ObjectDisposedException is logged at debug level
        /// and any other exception as an error; in both cases the Task faults.
        /// </summary>
        private void HandleException(Exception exception)
        {
            if (exception is ObjectDisposedException)
            {
                _logger.Debug(
                    "Socket object disposed while handling requests from {0}; this probably indicates the server is shutting down.  No further requests will be handled",
                    RemoteEndPoint);
            }
            else
            {
                _logger.ErrorException(exception, "Caught exception handling requests from {0}; no further requests will be handled", RemoteEndPoint);
            }
            _tcs.TrySetException(exception);
        }

        /// <summary>
        /// Called when the stream ends normally; the log level separates a cancelled connection
        /// from one the client finished, and the Task completes successfully either way.
        /// </summary>
        private void HandleCompletion()
        {
            if (_cts.IsCancellationRequested)
            {
                _logger.Info("Cancellation token set; no more requests from {0} will be processed", RemoteEndPoint);
            }
            else
            {
                _logger.Trace("No more requests from {0} to process", RemoteEndPoint);
            }
            _tcs.TrySetResult(null);
        }
    }
}
