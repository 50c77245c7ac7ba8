/*
 * Defines the storage service's file API as a streamed WCF contract that is reachable on every
 * listener, with at most 20 TCP connections and each incoming message capped by
 * StorageServiceConstants.MaxReceivedMessageSize. Callers get a FileHandleId from a create or open
 * call and then pass it, or a request built around it, to later write, read, flush and close
 * calls. Longer operations are split into a start call that returns nothing and a separate status,
 * response or end call that reports the outcome. Statistics, configuration reload and dedupe cache
 * rebalancing sit beside the file operations.
 */
using System;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;

using Cloud.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;
using Cloud.DRaaS.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.Nas.RedisMigration;
using Cloud.DRaaS.Common.Contracts.Nas.Statistic;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    [CloudServiceContract(Namespace = "draas",
                          ApplicationName = "Storage",
                          TransferMode = TransferMode.Streamed,
                          MaxReceivedMessageSize = StorageServiceConstants.MaxReceivedMessageSize,
                          MaxTcpConnections = 20,
                          AuthenticationMethods = AuthenticationMethods.Anonymous,
                          ListenerOptions = ListenerOptions.All,
                          HttpMessageFormat = WebMessageFormat.Xml)]
    public interface IStorageService : ICloudService, IPingableService, IDisposable, IStoppableService
    {
        #region Control operations

        /// <summary>
        /// Returns a FileHandleId, the same type that FlushWritableFile and StartDeletingFile take
        /// as their only argument.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "createFile", BodyStyle = WebMessageBodyStyle.Bare)]
        FileHandleId CreateFile(CreateFileRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "createDiffFile", BodyStyle = WebMessageBodyStyle.Bare)]
        FileHandleId CreateDifferentialFile(CreateDifferentialFileRequest request);

        /// <summary>
        /// Returns the same FileHandleId type as the other create and open calls, so the handle is
        /// used in the same way afterwards.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "createOrOpenWrtblFile", BodyStyle = WebMessageBodyStyle.Bare)]
        FileHandleId CreateOrOpenWritableFile(CreateOrOpenWritableFileRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "openFile", BodyStyle = WebMessageBodyStyle.Bare)]
        FileHandleId OpenFileForReading(OpenFileRequest request);

        /// <summary>
        /// A WebInvoke with no Method is a POST. The key stream is the call's only input, so
        /// whatever names the target file must travel inside its bytes. The reply is a stream as
        /// well, and the caller reads it to get the result.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "processBlocksDedupeKeys",
            BodyStyle = WebMessageBodyStyle.Bare)]
        Stream ProcessBlocksDedupeKeysAndReturnMissing(Stream keysStream);

        /// <summary>
        /// Also takes a bare stream as its only input. Because it returns nothing, a failure can
        /// only reach the caller as a fault.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "writeMissingBlocks", BodyStyle = WebMessageBodyStyle.Bare)]
        void WriteMissingBlocks(Stream blocksStream);

        /// <summary>
        /// The stream is the sole input, so it must carry the identity of the target file along
        /// with the data.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "writeWrtblFile", BodyStyle = WebMessageBodyStyle.Bare)]
        void WriteWritableFile(Stream dataStream);


        /// <summary>
        /// Has its own endpoint beside WriteWritableFile. ReadWritableFileUncompressed has the
        /// matching Uncompressed name on the read side.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "writeWrtblFileUncompressed", BodyStyle = WebMessageBodyStyle.Bare)]
        void WriteWritableFileUncompressed(Stream dataStream);

        /// <summary>
        /// Takes the bare FileHandleId instead of a request object, unlike most of the other close
        /// and status calls.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "flushWrtblFile", BodyStyle = WebMessageBodyStyle.Bare)]
        void FlushWritableFile(FileHandleId fileHandleId);

        /// <summary>
        /// Returns nothing; the outcome of the close is reported by the separate GetCloseFileStatus
        /// call.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "startClosingFile", BodyStyle = WebMessageBodyStyle.Bare)]
        void StartClosingFile(CloseWritableFileRequest request);

        /// <summary>
        /// Returns a boolean status. GetFileStatusRequest is also the request type for the delete,
        /// base-creation and integrity-check status queries.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "getCloseFileStatus", BodyStyle = WebMessageBodyStyle.Bare)]
        bool GetCloseFileStatus(GetFileStatusRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "closeReadOnlyFile", BodyStyle = WebMessageBodyStyle.Bare)]
        void CloseReadOnlyFile(CloseReadOnlyFileRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "closeModifyingFile", BodyStyle = WebMessageBodyStyle.Bare)]
        void CloseModifyingFile(CloseModifyingFileRequest request);

        /// <summary>
        /// Shares CloseWritableFileRequest with StartClosingFile, which gives a one-call close
        /// beside the start-and-poll pair.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "closeWrtblFile", BodyStyle = WebMessageBodyStyle.Bare)]
        void CloseWritableFile(CloseWritableFileRequest request);

        /// <summary>
        /// Returns the file data as a stream that the caller reads and then disposes. All three
        /// read calls share ReadFileRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "readFile", BodyStyle = WebMessageBodyStyle.Bare)]
        Stream ReadFile(ReadFileRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "readWrtblFile", BodyStyle = WebMessageBodyStyle.Bare)]
        Stream ReadWritableFile(ReadFileRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "readWrtblFileUncompressed", BodyStyle = WebMessageBodyStyle.Bare)]
        Stream ReadWritableFileUncompressed(ReadFileRequest request);

        /// <summary>
        /// The file is named in the query string, so the name must be URI-escaped. The bitmap name
        /// formats '{0}-bmpi', '{0}-bmpc' and '{0}-errbmp' are defined in StorageServiceConstants.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "getFileIndividualBitmap?fileName={fileName}", BodyStyle = WebMessageBodyStyle.Bare)]
        Stream GetFileIndividualBitmap(String fileName);

        [OperationContract]
        [WebGet(UriTemplate = "getFileCumulativeBitmap?fileName={fileName}", BodyStyle = WebMessageBodyStyle.Bare)]
        Stream GetFileCumulativeBitmap(String fileName);

        [OperationContract]
        [WebGet(UriTemplate = "getFileCorruptionBitmap?fileName={fileName}", BodyStyle = WebMessageBodyStyle.Bare)]
        Stream GetFileCorruptionBitmap(String fileName);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "openFileForDeletion", BodyStyle = WebMessageBodyStyle.Bare)]
        FileHandleId OpenFileForDeletion(OpenFileRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "openFileForModification", BodyStyle = WebMessageBodyStyle.Bare)]
        FileHandleId OpenFileForModification(OpenFileRequest request);

        /// <summary>
        /// Begins opening several files and returns nothing. The outcome is fetched later through
        /// GetAsyncOpenFilesForDeletionResponse with an AsyncOperationRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "startTryOpenFilesForDeletion", BodyStyle = WebMessageBodyStyle.Bare)]
        void StartTryOpenFilesForDeletion(OpenFilesRequest request);

        /// <summary>
        /// This is the check-side twin of the call above. Its result comes from
        /// GetAsyncOpenFilesForCheckResponse.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "startTryOpenFilesForCheck", BodyStyle = WebMessageBodyStyle.Bare)]
        void StartTryOpenFilesForCheck(OpenFilesRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "getAsyncOpenFilesForDeletionResponse", BodyStyle = WebMessageBodyStyle.Bare)]
        OpenFilesResponseAsync GetAsyncOpenFilesForDeletionResponse(AsyncOperationRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "getAsyncOpenFilesForCheckResponse", BodyStyle = WebMessageBodyStyle.Bare)]
        OpenFilesResponseAsync GetAsyncOpenFilesForCheckResponse(AsyncOperationRequest request);

        /// <summary>
        /// Takes a handle and returns nothing. GetDeleteFileStatus reports on the deletion, and
        /// CloseDeletionFile or CloseDeletionFiles close the handles afterwards.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "startDeletingFile", BodyStyle = WebMessageBodyStyle.Bare)]
        void StartDeletingFile(FileHandleId fileHandleId);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "closeDeletionFile")]
        void CloseDeletionFile(CloseDeletionFileRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "closeDeletionFiles")]
        void CloseDeletionFiles(CloseDeletionFilesRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "closeCheckFile")]
        void CloseCheckFile(CloseFileRequestBase request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "getDeleteFileStatus", BodyStyle = WebMessageBodyStyle.Bare)]
        bool GetDeleteFileStatus(GetFileStatusRequest request);

        /// <summary>
        /// Starts building a base file from a differential one and returns nothing. Poll
        /// GetBaseFileCreationStatus for the outcome.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "startBaseFileCreation")]
        void StartBaseFileCreation(CreateBaseFromDifferentialRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "getBaseFileCreationStatus", BodyStyle = WebMessageBodyStyle.Bare)]
        bool GetBaseFileCreationStatus(GetFileStatusRequest request);

        /// <summary>
        /// Integrity checks run in three steps: start one here, stop it with
        /// StopFileDataIntegrityCheck, and read its outcome through
        /// GetFileDataIntegrityCheckStatus.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "startFileDataIntegrityCheck")]
        void StartFileDataIntegrityCheck(StartFileCheckRequest request);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "stopFileDataIntegrityCheck")]
        void StopFileDataIntegrityCheck(FileHandleRetryRequest request);

        /// <summary>
        /// Returns a FileDataIntegrityCheckResult instead of the plain bool that the other status
        /// calls give.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "getFileDataIntegrityCheckStatus", BodyStyle = WebMessageBodyStyle.Bare)]
        FileDataIntegrityCheckResult GetFileDataIntegrityCheckStatus(GetFileStatusRequest request);

        [OperationContract]
        [WebGet(UriTemplate = "fileExist?fileName={fileName}", BodyStyle = WebMessageBodyStyle.Bare)]
        bool FileExist(String fileName);

        /// <summary>
        /// The size is reported as an unsigned 64-bit value, so it cannot be negative.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "getFileSize?fileName={fileName}", BodyStyle = WebMessageBodyStyle.Bare)]
        UInt64 GetFileSize(String fileName);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "keepAlive", BodyStyle = WebMessageBodyStyle.Bare)]
        void KeepAlive(KeepAliveRequest request);

        /// <summary>
        /// Lists the file handles held by the client given as ClientId.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "getClientFileHandles", BodyStyle = WebMessageBodyStyle.Bare)]
        FileHandleInfoCollection GetClientFileHandles(ClientId clientId);

        /// <summary>
        /// Takes no input and returns nothing; it is triggered by a GET on updateConfig.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "updateConfig")]
        void UpdateConfiguration();

        [OperationContract]
        [WebGet(UriTemplate = "getNasStatistics")]
        NasStatistics GetNasStatistics();

        [OperationContract]
        [WebGet(UriTemplate = "getSnapshotWriteStatistics?fileName={fileName}")]
        NasSessionStats GetNasWriteSessionStatsForFile(String fileName);

        /// <summary>
        /// Rebalancing is split into two calls. The token returned here is the only input to
        /// EndRebalanceDedupeCache, which returns the result.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "startMigrateDedupeCache")]
        DedupCacheRebalanceAsyncToken StartRebalanceDedupeCache(MigrateRedisWork work);

        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "endMigrateDedupeCache")]
        DedupCacheRebalanceAsyncResult EndRebalanceDedupeCache(DedupCacheRebalanceAsyncToken token);

        #endregion
    }
}
