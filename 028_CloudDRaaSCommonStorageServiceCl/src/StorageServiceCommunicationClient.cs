/*
 * Client-side wrapper that turns file-storage operations (create, open, write, read, close,
 * delete, integrity checks, dedupe-cache rebalancing) into calls on a remote IStorageService. Each
 * public method builds a request object, adding this client's id where the contract has a field
 * for it. It then hands a lambda to one of the two Execute overloads. Execute picks the transport:
 * in TCP mode it opens a fresh channel per call and closes or aborts it. In HTTP or HTTPS mode it
 * reuses one proxy, built lazily by EstablishConnection from an address looked up through the info
 * service. EstablishConnection guards that shared state with a lock, and TCP mode relies on it
 * having run before the first request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Cloud.Common.Contracts.Common;
using Cloud.Common.Communication.Wcf;
using Cloud.Common.Communication.Wcf.ReverseProxy;
using Cloud.DRaaS.Common.Contracts;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;
using Cloud.DRaaS.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.Info;
using Cloud.DRaaS.Common.Contracts.Nas.RedisMigration;
using Cloud.DRaaS.Common.Contracts.ServiceBehavior;
using Cloud.DRaaS.Common.Contracts.Storage;
using Replay.Logging;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    /// <summary>
    /// The transport is fixed by which constructor runs. Neither constructor contacts anything, so
    /// no network traffic happens until EstablishConnection or the first HTTP-mode request.
    /// </summary>
    public class StorageServiceCommunicationClient : IStorageServiceCommunicationClient
    {
        /// <summary>
        /// Shared by all instances and used only to record storage-address changes.
        /// </summary>
        private static readonly ILogger Logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Starts empty, so the first lookup logs a change from an empty value; it is used only for
        /// that comparison and log line.
        /// </summary>
        private string _lastServiceAddress = string.Empty;
        /// <summary>
        /// Sent with most requests and used as the key for the address lookup and for
        /// unregistration.
        /// </summary>
        private readonly ClientId _clientId;
        /// <summary>
        /// Set only by the TCP constructor; null in HTTP and HTTPS modes.
        /// </summary>
        private readonly string _tcpEndpointAddress;

        /// <summary>
        /// Set only by the info-service constructor; null in TCP mode, where
        /// GetStorageServiceAddress and UnregisterClient have no address to use.
        /// </summary>
        private readonly string _infoServiceAddress;

        /// <summary>
        /// Serialises EstablishConnection so two threads cannot build the factory and proxy at the
        /// same time.
        /// </summary>
        private readonly object _establishConnectionLock;
        /// <summary>
        /// Created by EstablishConnection in every mode. In TCP mode Execute opens one channel per
        /// call from it; in HTTP modes it produces _httpServiceProxy.
        /// </summary>
        private CloudChannelFactory<IStorageService> _channelFactory;
        /// <summary>
        /// The single proxy shared by all HTTP and HTTPS calls; it stays null in TCP mode.
        /// </summary>
        private IStorageService _httpServiceProxy;

        /// <summary>
        /// Set only after the factory is built, so if the address lookup or channel creation
        /// throws, it stays false and the next call tries again.
        /// </summary>
        private bool _initiallyConnected;

        /// <summary>
        /// The certificate flag only decides between Http and Https; it later chooses whether
        /// EstablishConnection calls CreateChannelWithDefaultCertificate.
        /// </summary>
        public StorageServiceCommunicationClient(string infoServiceAddress,
            ClientId clientId, bool useClientCertificate)
        {
            CommunicationType = useClientCertificate ? ListenerOptions.Https : ListenerOptions.Http;
            _clientId = clientId;
            _infoServiceAddress = infoServiceAddress;

            _establishConnectionLock = new object();
        }

        /// <summary>
        /// Connects straight to the given endpoint, with no info-service lookup.
        /// </summary>
        public StorageServiceCommunicationClient(ClientId clientId,
            string tcpEndpointAddress)
        {
            CommunicationType = ListenerOptions.Tcp;
            _clientId = clientId;
            _tcpEndpointAddress = tcpEndpointAddress;

            _establishConnectionLock = new object();
        }

        public ListenerOptions CommunicationType { get; }
        /// <summary>
        /// Written only when IsConnectionAlive swallows a failure; a later successful ping does not
        /// clear it.
        /// </summary>
        public Exception LastException { get; private set; }

        /// <summary>
        /// The handle guid is supplied by the caller rather than by the service, and is sent along
        /// with the isRetry flag.
        /// </summary>
        public FileHandleId CreateFile(string fileName, ulong capacity, uint blockSize, Guid fileHandleId, bool isRetry)
        {
            var request = new CreateFileRequest
            {
                FileName = fileName,
                Capacity = capacity,
                BlockSize = blockSize,
                ClientId = _clientId,
                FileHandleId = fileHandleId,
                IsRetry = isRetry
            };

            return Execute(x => x.CreateFile(request));
        }

        /// <summary>
        /// Like CreateFile, but it names a parent file and sends no block size.
        /// </summary>
        public FileHandleId CreateDifferentialFile(string fileName, ulong capacity, string parentFileName, Guid fileHandleId, bool isRetry)
        {
            var request = new CreateDifferentialFileRequest
            {
                FileName = fileName,
                ParentFileName = parentFileName,
                Capacity = capacity,
                ClientId = _clientId,
                FileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            return Execute(x => x.CreateDifferentialFile(request));
        }

        /// <summary>
        /// The encryption key id and passphrase are placed in the request exactly as given.
        /// </summary>
        public FileHandleId OpenFileForReading(string fileName, string encryptionKeyId, string encryptionKeyPassphrase, Guid fileHandleId, bool isRetry)
        {
            var request = new OpenFileRequest
            {
                FileName = fileName,
                ClientId = _clientId,
                EncryptionKeyId = encryptionKeyId,
                EncryptionKeyPassphrase = encryptionKeyPassphrase,
                FileHandleId = fileHandleId,
                IsRetry = isRetry
            };

            return Execute(x => x.OpenFileForReading(request));
        }

        /// <summary>
        /// The only create/open call that carries both an underlying file name and the
        /// deleteExisting flag.
        /// </summary>
        public FileHandleId CreateOrOpenWritableFile(string fileName, string underlyingFileName, ulong capacity, string encryptionKeyId, string encryptionKeyPassphrase,
            bool deleteExisting,
            Guid fileHandleId, bool isRetry)
        {
            var request = new CreateOrOpenWritableFileRequest
            {
                FileName = fileName,
                UnderlyingFileName = underlyingFileName,
                Capacity = capacity,
                ClientId = _clientId,
                EncryptionKeyId = encryptionKeyId,
                EncryptionKeyPassphrase = encryptionKeyPassphrase,
                DeleteExisting = deleteExisting,
                FileHandleId = fileHandleId,
                IsRetry = isRetry
            };

            return Execute(x => x.CreateOrOpenWritableFile(request));
        }

        /// <summary>
        /// The service operation is ProcessBlocksDedupeKeysAndReturnMissing; its reply stream is
        /// returned to the caller unread.
        /// </summary>
        public Stream SendDedupeKeysStream(Stream stream)
        {
            return Execute(x => x.ProcessBlocksDedupeKeysAndReturnMissing(stream));
        }

        public void SendMissingBlocksStream(Stream stream)
        {
            Execute(x => x.WriteMissingBlocks(stream));
        }

        /// <summary>
        /// No handle or client id is added here; the stream goes to the service as given.
        /// </summary>
        public void WriteWritableFile(Stream dataStream)
        {
            Execute(x => x.WriteWritableFile(dataStream));
        }

        public void WriteWritableFileUncompressed(Stream dataStream)
        {
            Execute(x => x.WriteWritableFileUncompressed(dataStream));
        }

        /// <summary>
        /// The handle is passed directly, with no request wrapper and no retry flag.
        /// </summary>
        public void FlushWritableFile(FileHandleId fileHandleId)
        {
            Execute(x => x.FlushWritableFile(fileHandleId));
        }

        /// <summary>
        /// Only CommitChanges and ResetCorruptionBitmap are taken from request; the handle and
        /// retry flag come from the other parameters.
        /// </summary>
        public void CloseWritableFile(FileHandleId fileHandleId, CloseFileRequest request, bool isRetry)
        {
            var closeWritableFileRequest = new CloseWritableFileRequest
                {FileHandleId = fileHandleId, CommitChanges = request.CommitChanges, ResetCorruptionBitmap = request.ResetCorruptionBitmap, IsRetry = isRetry};

            Execute(x => x.CloseWritableFile(closeWritableFileRequest));
        }

        /// <summary>
        /// Builds the same request as CloseWritableFile but calls the start operation;
        /// GetCloseFileStatus takes the same handle to query the outcome.
        /// </summary>
        public void StartClosingFile(FileHandleId fileHandleId, CloseFileRequest request, bool isRetry)
        {
            var closeWritableFileRequest = new CloseWritableFileRequest
                {FileHandleId = fileHandleId, CommitChanges = request.CommitChanges, ResetCorruptionBitmap = request.ResetCorruptionBitmap, IsRetry = isRetry};

            Execute(x => x.StartClosingFile(closeWritableFileRequest));
        }

        public bool GetCloseFileStatus(FileHandleId fileHandleId, bool isRetry)
        {
            var request = new GetFileStatusRequest {FileHandleId = fileHandleId, IsRetry = isRetry};
            return Execute(x => x.GetCloseFileStatus(request));
        }

        public void CloseReadOnlyFile(FileHandleId fileHandleId, bool isRetry)
        {
            var request = new CloseReadOnlyFileRequest { FileHandleId = fileHandleId, IsRetry = isRetry };

            Execute(x => x.CloseReadOnlyFile(request));
        }

        public void CloseModifyingFile(FileHandleId fileHandleId, bool isRetry)
        {
            var request = new CloseModifyingFileRequest {FileHandleId = fileHandleId, IsRetry = isRetry};
            Execute(x => x.CloseModifyingFile(request));
        }

        /// <summary>
        /// Opening for deletion or modification sends no encryption key values.
        /// </summary>
        public FileHandleId OpenFileForDeletion(string fileName, Guid fileHandleId, bool isRetry)
        {
            var request = new OpenFileRequest {ClientId = _clientId, FileName = fileName, FileHandleId = fileHandleId, IsRetry = isRetry};

            return Execute(x => x.OpenFileForDeletion(request));
        }

        public FileHandleId OpenFileForModification(string fileName, Guid fileHandleId, bool isRetry)
        {
            var request = new OpenFileRequest {ClientId = _clientId, FileName = fileName, FileHandleId = fileHandleId, IsRetry = isRetry};

            return Execute(x => x.OpenFileForModification(request));
        }

        /// <summary>
        /// Names and handles are paired by position. The loop runs over the names, so each name
        /// needs a handle at its index or indexing throws, and handles past the last name are
        /// dropped. For example, names [a, b] with handles [g1, g2, g3] give two requests: a with
        /// g1 and b with g2.
        /// </summary>
        public void StartOpenFilesForDeletion(IEnumerable<string> fileNames, IEnumerable<Guid> fileHandles, Guid operationId, bool isRetry)
        {
            // Both sequences are materialised once here so they can be indexed.
            var fileNameArray = fileNames.ToArray();
            var fileHandleIds = fileHandles.ToArray();

            var openFileRequests = new List<OpenFileRequest>(fileHandleIds.Length);
            for (var index = 0; index < fileNameArray.Length; index++)
            {
                var fileName = fileNameArray[index];
                openFileRequests.Add(new OpenFileRequest {FileName = fileName, ClientId = _clientId, FileHandleId = fileHandleIds[index], IsRetry = isRetry});
            }
            // The client id and retry flag are set both on each inner request and on the batch.
            var request = new OpenFilesRequest {OpenFileRequests = openFileRequests, ClientId = _clientId, IsRetry = isRetry, OperationId = operationId};

            Execute(x => x.StartTryOpenFilesForDeletion(request));
        }

        /// <summary>
        /// Same pairing rules as StartOpenFilesForDeletion; only the service operation differs.
        /// </summary>
        public void StartOpenFilesForCheck(IEnumerable<string> fileNames, IEnumerable<Guid> fileHandles, Guid operationId, bool isRetry)
        {
            var fileNameArray = fileNames.ToArray();
            var fileHandleIds = fileHandles.ToArray();

            var openFileRequests = new List<OpenFileRequest>(fileHandleIds.Length);
            for (var index = 0; index < fileNameArray.Length; index++)
            {
                var fileName = fileNameArray[index];
                openFileRequests.Add(new OpenFileRequest {FileName = fileName, ClientId = _clientId, FileHandleId = fileHandleIds[index], IsRetry = isRetry});
            }
            var request = new OpenFilesRequest {OpenFileRequests = openFileRequests, ClientId = _clientId, IsRetry = isRetry, OperationId = operationId};

            Execute(x => x.StartTryOpenFilesForCheck(request));
        }

        /// <summary>
        /// Takes an operation id and handle list of the same kind that StartOpenFilesForDeletion
        /// sends.
        /// </summary>
        public OpenFilesResponseAsync GetAsyncOpenFilesForDeletionResult(Guid operationId, IEnumerable<Guid> fileHandles, bool isRetry)
        {
            var request = new AsyncOperationRequest {IsRetry = isRetry, OperationId = operationId, FileHandleIds = fileHandles};

            return Execute(x => x.GetAsyncOpenFilesForDeletionResponse(request));
        }

        public OpenFilesResponseAsync GetAsyncOpenFilesForCheckResult(Guid operationId, IEnumerable<Guid> fileHandles, bool isRetry)
        {
            var request = new AsyncOperationRequest {IsRetry = isRetry, OperationId = operationId, FileHandleIds = fileHandles};

            return Execute(x => x.GetAsyncOpenFilesForCheckResponse(request));
        }

        /// <summary>
        /// The handle is passed directly with no retry flag, unlike the other deletion calls.
        /// </summary>
        public void StartDeletingFile(FileHandleId fileHandleId)
        {
            Execute(x => x.StartDeletingFile(fileHandleId));
        }

        public void CloseDeletionFile(FileHandleId fileHandleId, bool isRetry)
        {
            var request = new CloseDeletionFileRequest {FileHandleId = fileHandleId, IsRetry = isRetry};

            Execute(x => x.CloseDeletionFile(request));
        }

        /// <summary>
        /// The inner requests come from a lazy LINQ Select, so fileHandleIds is enumerated when the
        /// request is consumed, not here. The source sequence must therefore still be valid at that
        /// point.
        /// </summary>
        public void CloseDeletionFiles(IEnumerable<FileHandleId> fileHandleIds, bool isRetry)
        {
            var request = new CloseDeletionFilesRequest
            {
                CloseFileRequests = fileHandleIds.Select(x => new CloseDeletionFileRequest {FileHandleId = x, IsRetry = isRetry}),
                IsRetry = isRetry
            };

            Execute(x => x.CloseDeletionFiles(request));
        }

        public void CloseCheckFile(FileHandleId fileHandleId, bool isRetry)
        {
            // The base close-request type is sent, carrying only the handle and the retry flag.
            var request = new CloseFileRequestBase {FileHandleId = fileHandleId, IsRetry = isRetry};

            Execute(x => x.CloseCheckFile(request));
        }

        public bool GetDeleteFileStatus(FileHandleId fileHandleId, bool isRetry)
        {
            var request = new GetFileStatusRequest { FileHandleId = fileHandleId, IsRetry = isRetry };

            return Execute(x => x.GetDeleteFileStatus(request));
        }

        /// <summary>
        /// The differential file's handle goes in DifferentialFileHandleId;
        /// GetBaseFileCreationStatus takes the same handle.
        /// </summary>
        public void StartBaseFileCreation(FileHandleId fileHandleId, bool isRetry)
        {
            var createBaseFromDifferentialRequest = new CreateBaseFromDifferentialRequest
            {
                DifferentialFileHandleId = fileHandleId,
                IsRetry = isRetry
            };

            Execute(x => x.StartBaseFileCreation(createBaseFromDifferentialRequest));
        }

        public bool GetBaseFileCreationStatus(FileHandleId fileHandleId, bool isRetry)
        {
            var getStatusRequest = new GetFileStatusRequest
            {
                FileHandleId = fileHandleId,
                IsRetry = isRetry
            };

            return Execute(x => x.GetBaseFileCreationStatus(getStatusRequest));
        }

        /// <summary>
        /// Options stay null unless record ids are requested, so the default call sends no extra
        /// options object.
        /// </summary>
        public Stream ReadFile(FileHandleId fileHandleId, ulong offset, uint length, bool includeRecordIds = false)
        {
            var options = includeRecordIds ? new ReadFileExtraOptions {IncludeRecordIds = true} : null;
            var request = new ReadFileRequest {FileHandleId = fileHandleId, Offset = offset, Length = length, Options = options};
            return Execute(x => x.ReadFile(request));
        }

        /// <summary>
        /// Writable-file reads never send extra options.
        /// </summary>
        public Stream ReadWritableFile(FileHandleId fileHandleId, ulong offset, uint length)
        {
            var request = new ReadFileRequest {FileHandleId = fileHandleId, Offset = offset, Length = length};
            return Execute(x => x.ReadWritableFile(request));
        }

        public Stream ReadWritableFileUncompressed(FileHandleId fileHandleId, ulong offset, uint length)
        {
            var request = new ReadFileRequest {FileHandleId = fileHandleId, Offset = offset, Length = length};
            return Execute(x => x.ReadWritableFileUncompressed(request));
        }

        /// <summary>
        /// The bitmap queries are keyed by file name, not by an open handle.
        /// </summary>
        public Stream GetFileIndividualBitmap(string fileName)
        {
            return Execute(x => x.GetFileIndividualBitmap(fileName));
        }

        public Stream GetFileCumulativeBitmap(string fileName)
        {
            return Execute(x => x.GetFileCumulativeBitmap(fileName));
        }

        public Stream GetFileCorruptionBitmap(string fileName)
        {
            return Execute(x => x.GetFileCorruptionBitmap(fileName));
        }

        public bool FileExist(string fileName)
        {
            return Execute(x => x.FileExist(fileName));
        }

        public ulong GetFileSize(string fileName)
        {
            return Execute(x => x.GetFileSize(fileName));
        }

        /// <summary>
        /// Double-checked locking: the unlocked test skips the lock once connected. The test inside
        /// the lock stops a thread that waited on it from building a second factory. forceReconnect
        /// bypasses both tests and rebuilds the factory, so HTTP modes query the info service again
        /// and pick up a changed address.
        /// </summary>
        public void EstablishConnection(bool forceReconnect = false)
        {
            if (_initiallyConnected && !forceReconnect)
                return;

            lock (_establishConnectionLock)
            {
                if (_initiallyConnected && !forceReconnect)
                    return;

                // HTTP and HTTPS resolve the storage address through the info service each time
                // this block runs; TCP only creates the factory, because Execute opens its own
                // channels.
                switch (CommunicationType)
                {
                    case ListenerOptions.Http:
                        _channelFactory = new CloudChannelFactory<IStorageService>(GetStorageServiceAddress());
                        _httpServiceProxy = _channelFactory.CreateChannel();
                        break;
                    case ListenerOptions.Https:
                        _channelFactory = new CloudChannelFactory<IStorageService>(GetStorageServiceAddress());
                        _httpServiceProxy = _channelFactory.CreateChannelWithDefaultCertificate();
                        break;
                    case ListenerOptions.Tcp:
                        _channelFactory = new CloudChannelFactory<IStorageService>(_tcpEndpointAddress);
                        break;
                    default:
                        // Reached only if CommunicationType holds a value that neither constructor
                        // sets.
                        throw new InvalidOperationException($"Invalid communication type: {CommunicationType}");
                }

                // Set last, so any exception above leaves the client unconnected and retryable.
                _initiallyConnected = true;
            }
        }

        public void UnregisterClient()
        {
            // Registrations are always keyed by the service name, this client id and Http,
            // matching what GetStorageServiceAddress sends. In the TCP constructor
            // _infoServiceAddress is never set, so this needs the info-service constructor.
            var clientInfoService = new ReverseProxyCloudChannelFactory<IInfoService>(_infoServiceAddress.GetReverseProxyAddress<IInfoService>(), null)
                .CreateChannel();
            var clientId = new ServiceClientId {ServiceFullName = NamingHelper.GetFullCloudServiceName<IStorageService>(), ClientId = _clientId, CommunicationType = ListenerOptions.Http};
            clientInfoService.UnregisterClientId(clientId);
        }

        /// <summary>
        /// Only CommunicationException, ServiceStoppedException and StopRequestedException count as
        /// a dead connection; any other exception propagates. In HTTP modes the ping can trigger
        /// the first EstablishConnection, so errors from the info-service lookup go through the
        /// same catches.
        /// </summary>
        public bool IsConnectionAlive()
        {
            try
            {
                Execute(x => x.Ping());
                return true;
            }
            catch (CommunicationException e)
            {
                LastException = e;
                return false;
            }
            catch (ServiceStoppedException e)
            {
                LastException = e;
                return false;
            }
            catch (StopRequestedException e)
            {
                LastException = e;
                return false;
            }
        }

        /// <summary>
        /// Unlike IsConnectionAlive, every failure propagates to the caller.
        /// </summary>
        public void Ping()
        {
            Execute(x => x.Ping());
        }

        /// <summary>
        /// Queries the handles of the clientId argument, which need not be this client's own id.
        /// </summary>
        public FileHandleInfoCollection GetClientFileHandles(ClientId clientId)
        {
            return Execute(x => x.GetClientFileHandles(clientId));
        }

        public void KeepAlive(FileHandleId fileHandleId)
        {
            // The keep-alive carries this client's id together with the handle.
            var request = new KeepAliveRequest {FileHandleId = fileHandleId, ClientId = _clientId};

            Execute(x => x.KeepAlive(request));
        }

        public void UpdateConfiguration()
        {
            Execute(x => x.UpdateConfiguration());
        }

        public void StartDataIntegrityCheck(FileHandleId fileHandleId, bool isRetry)
        {
            var request = new StartFileCheckRequest {FileHandleId = fileHandleId, IsRetry = isRetry};
            Execute(x => x.StartFileDataIntegrityCheck(request));
        }

        public FileDataIntegrityCheckResult GetDataIntegrityCheckStatus(FileHandleId fileHandleId, bool isRetry)
        {
            var request = new GetFileStatusRequest {FileHandleId = fileHandleId, IsRetry = isRetry};
            return Execute(x => x.GetFileDataIntegrityCheckStatus(request));
        }

        public void StopFileDataIntegrityCheck(FileHandleId fileHandleId, bool isRetry)
        {
            var request = new FileHandleRetryRequest {FileHandleId = fileHandleId, IsRetry = isRetry};
            Execute(x => x.StopFileDataIntegrityCheck(request));
        }

        /// <summary>
        /// Returns a token that EndRebalanceDedupeCache takes back to fetch the result.
        /// </summary>
        public DedupCacheRebalanceAsyncToken StartRebalanceDedupeCache(MigrateRedisWork work)
        {
            return Execute(x => x.StartRebalanceDedupeCache(work));
        }

        public DedupCacheRebalanceAsyncResult EndRebalanceDedupeCache(DedupCacheRebalanceAsyncToken token)
        {
            return Execute(x => x.EndRebalanceDedupeCache(token));
        }

        /// <summary>
        /// Builds a new info-service channel on every lookup, using the reverse-proxy address
        /// derived from _infoServiceAddress. The lookup key always says Http, even when this client
        /// runs in HTTPS mode. The address comparison ignores case, so a reply that differs from
        /// the last one only in letter case logs nothing.
        /// </summary>
        private string GetStorageServiceAddress()
        {
            var infoService = new ReverseProxyCloudChannelFactory<IInfoService>(_infoServiceAddress.GetReverseProxyAddress<IInfoService>(), null)
                .CreateChannel();
            var clientId = new ServiceClientId {ServiceFullName = NamingHelper.GetFullCloudServiceName<IStorageService>(), ClientId = _clientId, CommunicationType = ListenerOptions.Http};
            var currentServiceAddress = infoService.GetStorageServiceExternalAddress(clientId);
            if (!string.Equals(_lastServiceAddress, currentServiceAddress, StringComparison.OrdinalIgnoreCase))
            {
                Logger.Info("Changing service address from {0} to {1}", _lastServiceAddress, currentServiceAddress);
                _lastServiceAddress = currentServiceAddress;
            }

            return currentServiceAddress;
        }

        /// <summary>
        /// Calls EstablishConnection every time; after the first success it returns at the unlocked
        /// check, so the cost is a flag test.
        /// </summary>
        private IStorageService GetHttpServiceProxy()
        {
            EstablishConnection();
            return _httpServiceProxy;
        }

        /// <summary>
        /// In TCP mode each call gets its own channel. On success the channel is closed before the
        /// result is returned. On any exception, including one thrown by Close, it is aborted and
        /// the exception is rethrown unchanged. The factory must already exist, so
        /// EstablishConnection has to be called before the first TCP request. If the channel is not
        /// an ICommunicationObject, nothing is closed or aborted.
        /// </summary>
        private TResult Execute<TResult>(Func<IStorageService, TResult> func)
        {
            if (CommunicationType == ListenerOptions.Tcp)
            {
                var tcpChannel = _channelFactory.CreateTcpChannel();
                var commObject = tcpChannel as ICommunicationObject;
                try
                {
                    var result = func(tcpChannel);
                    commObject?.Close();
                    return result;
                }
                catch
                {
                    commObject?.Abort();
                    throw;
                }
            }

            // HTTP and HTTPS calls go through the shared proxy; it is not closed per call, and
            // exceptions pass straight to the caller.
            return func(GetHttpServiceProxy());
        }

        /// <summary>
        /// Same channel handling as the generic overload, for operations that return nothing.
        /// </summary>
        private void Execute(Action<IStorageService> action)
        {
            if (CommunicationType == ListenerOptions.Tcp)
            {
                var tcpChannel = _channelFactory.CreateTcpChannel();
                var commObject = tcpChannel as ICommunicationObject;
                try
                {
                    action(tcpChannel);
                    commObject?.Close();
                }
                catch
                {
                    commObject?.Abort();
                    throw;
                }
            }
            else
            {
                action(GetHttpServiceProxy());
            }
        }
    }
}
