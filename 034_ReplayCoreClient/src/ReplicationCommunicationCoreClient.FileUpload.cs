/*
 * Client calls for the replication endpoints under the slave/ path. They look up Exchange versions
 * and DLL file info, run a chunked file upload session, read repository free space per agent and
 * check replication for an agent. Most operations come as a blocking method and a Start-prefixed
 * method that returns a Task, and both forms bind the same relative URI template against the base
 * Uri with encoded values. When DoInMemoryCalls is set, most methods skip HTTP and dispatch by
 * contract and operation name with the raw argument list, but the ETag-cached calls and the upload
 * data calls always go over HTTP. Each call except the upload data calls is bracketed by StartMark
 * and EndMark on the current WebPerformanceLogger under one tag.
 */
using Replay.Core.Contracts.Exchange;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Common.Contracts.Metadata.Exchange;
using Replay.Common.Contracts.FileTransferring;
using Microsoft.Http;
using Microsoft.Http.Headers;
using WCFClientBase;
using Replay.Profiling;
namespace Replay.Core.Client
{
    public partial class ReplicationCommunicationCoreClient:ClientBase,IReplicationCommunicationCoreClient
    {
        #region Code Generation Reference
        /* CodeMetaMethed info:GetExchangeVersions
         * Uri format:slave/exchange
         * Return: Replay.Core.Contracts.Exchange.ExchangeServerVersions
         */
        #endregion
        
        #region Interface category:Replay.Core.Contracts.Replication.IReplicationCommunication
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.GetExchangeVersions

         #endregion
        public Task<CachedResponse<ExchangeServerVersions>> StartCachedGetExchangeVersions(string knownETag)
        {
            // There are no template variables, so parameters stays empty and the bound URI is
            // slave/exchange relative to Uri.
            var uri = new UriTemplate("slave/exchange");
			var parameters = new NameValueCollection();
            var arguments = new List<object>();
            
            // The logger is read once and held in a local, so the continuation below ends the mark
            // on the same instance that started it, even if Current changes meanwhile.
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            // The tag is a fresh GUID only when the current logger is a
            // WebPerformanceLoggerImplementation, which keeps concurrent calls' marks apart; any
            // other logger gets String.Empty. The same tag value must be handed to EndMark.
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetExchangeVersions()");
            // This always goes over HTTP as a GET, even when DoInMemoryCalls is set. knownETag is
            // passed to the base call, which yields a CachedResponse wrapper rather than the bare
            // ExchangeServerVersions.
            var task = StartExecuteServiceCall<ExchangeServerVersions>(uri.BindByName(Uri, parameters), "GET", knownETag);
            // The continuation runs however the call ends: success, fault or cancellation. The
            // continuation task is dropped and the original task is returned, so a caller awaiting
            // it may resume before EndMark has run.
            task.ContinueWith(t => { performanceLogger.EndMark(tag); });
            return task;
        }


		
		
		#region Code Generation Reference
        /* CodeMetaMethed info:GetFileInfoForExchangeDll
         * Uri format:slave/exchange/dllinfo/{fileName}
         * Return: Replay.Common.Contracts.FileTransferring.FileInformation
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.GetFileInfoForExchangeDll

        /// <param name="fileName">Name of the file.</param>
        /// <param name="exchangeServerVersion">The exchange server version.</param>
        /// <returns>The request result is Replay.Common.Contracts.FileTransferring.FileInformation</returns>
         #endregion
        public Replay.Common.Contracts.FileTransferring.FileInformation GetFileInfoForExchangeDll(System.String fileName, Replay.Common.Contracts.Metadata.Exchange.ExchangeServerVersion exchangeServerVersion)
        {
            // Only fileName goes into the path. Over HTTP, exchangeServerVersion travels as the
            // POST body. For example, an encoded name N gives slave/exchange/dllinfo/N relative to
            // Uri.
            var uri = new UriTemplate("slave/exchange/dllinfo/{fileName}");
			var parameters = new NameValueCollection();
			// The URI receives the ParameterEncoder form of fileName, while the in-memory branch
			// receives the raw string from arguments.
			parameters.Add("fileName", ParameterEncoder.Encode(fileName));
            var arguments = new List<object>();
            // The list reaches the in-memory call in this order, fileName first and then
            // exchangeServerVersion, so reordering these lines changes what the in-memory
            // operation receives.
            arguments.Add(fileName);
            arguments.Add(exchangeServerVersion);

            // DoInMemoryCalls chooses between dispatch inside the process by contract and
            // operation name, and an HTTP request to the bound URI. Both branches time the call
            // under the same mark name.
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetFileInfoForExchangeDll()");
                // In-memory dispatch is located by the contract string and the operation string
                // rather than by the URI, so renaming the operation means changing this string as
                // well.
                var invokeResult = ExecuteInMemoryServiceCall<Replay.Common.Contracts.FileTransferring.FileInformation>("Replay.Core.Contracts.Replication.IReplicationCommunication","GetFileInfoForExchangeDll", arguments);
                performanceLogger.EndMark(tag);
                return invokeResult;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetFileInfoForExchangeDll()");
                // The first type argument is the response type and the second is the body type.
                // exchangeServerVersion is sent as the POST body to the bound URI, and the path
                // carries only fileName.
                var invokeResult = ExecuteServiceCall<Replay.Common.Contracts.FileTransferring.FileInformation, Replay.Common.Contracts.Metadata.Exchange.ExchangeServerVersion>(uri.BindByName(Uri, parameters), exchangeServerVersion, "POST");
                performanceLogger.EndMark(tag);
                return invokeResult;
            }
        }


        #region Code Generation Reference
        /* CodeMetaMethed info:GetFileInfoForExchangeDll
         * Uri format:slave/exchange/dllinfo/{fileName}
         * Return: Replay.Common.Contracts.FileTransferring.FileInformation
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.GetFileInfoForExchangeDll

        /// <param name="fileName">Name of the file.</param>
        /// <param name="exchangeServerVersion">The exchange server version.</param>
         #endregion
        public Task<Replay.Common.Contracts.FileTransferring.FileInformation> StartGetFileInfoForExchangeDll(System.String fileName, Replay.Common.Contracts.Metadata.Exchange.ExchangeServerVersion exchangeServerVersion)
        {
            // The Task form builds the same template, parameters and arguments as
            // GetFileInfoForExchangeDll, so the two must be changed together.
            var uri = new UriTemplate("slave/exchange/dllinfo/{fileName}");
			var parameters = new NameValueCollection();
			parameters.Add("fileName", ParameterEncoder.Encode(fileName));
            var arguments = new List<object>();
            arguments.Add(fileName);
            arguments.Add(exchangeServerVersion);

            // This is the same branch as in the blocking version, but each side returns a Task and
            // closes the performance mark in a continuation instead of inline.
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetFileInfoForExchangeDll()");
                var task = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.FileTransferring.FileInformation>("Replay.Core.Contracts.Replication.IReplicationCommunication","GetFileInfoForExchangeDll", arguments);
                // The returned task is the call itself, not the continuation. EndMark runs on any
                // outcome but is not awaited by the caller.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return task;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetFileInfoForExchangeDll()");
                // The generic arguments match the blocking call: FileInformation is the reply type
                // and ExchangeServerVersion is the POST body type.
                var task = StartExecuteServiceCall<Replay.Common.Contracts.FileTransferring.FileInformation, Replay.Common.Contracts.Metadata.Exchange.ExchangeServerVersion>(uri.BindByName(Uri, parameters), exchangeServerVersion, "POST");
                task.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return task;
            }
        }


		
		
		#region Code Generation Reference
        /* CodeMetaMethed info:StartNewUploadSession
         * Uri format:slave/newsession/
         * Return: Replay.Common.Contracts.FileTransferring.FileReceiveResponse
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewUploadSession

        /// <param name="fileUploadRequest">The file upload request.</param>
        /// <returns>The request result is Replay.Common.Contracts.FileTransferring.FileReceiveResponse</returns>
         #endregion
        public Replay.Common.Contracts.FileTransferring.FileReceiveResponse StartNewUploadSession(Replay.Common.Contracts.FileTransferring.FileReceiveRequest fileUploadRequest)
        {
            // The template has no variables and ends in a slash, so parameters stays empty and the
            // whole request object goes in the body.
            var uri = new UriTemplate("slave/newsession/");
			var parameters = new NameValueCollection();
            var arguments = new List<object>();
            // fileUploadRequest is the only positional argument handed to the in-memory
            // StartNewUploadSession operation.
            arguments.Add(fileUploadRequest);

            // In both branches the caller gets back the FileReceiveResponse produced by the chosen
            // path.
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewUploadSession()");
                var invokeResult = ExecuteInMemoryServiceCall<Replay.Common.Contracts.FileTransferring.FileReceiveResponse>("Replay.Core.Contracts.Replication.IReplicationCommunication","StartNewUploadSession", arguments);
                performanceLogger.EndMark(tag);
                return invokeResult;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewUploadSession()");
                // The FileReceiveRequest is POSTed to slave/newsession/, and the call returns the
                // FileReceiveResponse that ExecuteServiceCall produces.
                var invokeResult = ExecuteServiceCall<Replay.Common.Contracts.FileTransferring.FileReceiveResponse, Replay.Common.Contracts.FileTransferring.FileReceiveRequest>(uri.BindByName(Uri, parameters), fileUploadRequest, "POST");
                performanceLogger.EndMark(tag);
                return invokeResult;
            }
        }


        #region Code Generation Reference
        /* CodeMetaMethed info:StartNewUploadSession
         * Uri format:slave/newsession/
         * Return: Replay.Common.Contracts.FileTransferring.FileReceiveResponse
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewUploadSession

        /// <param name="fileUploadRequest">The file upload request.</param>
         #endregion
        public Task<Replay.Common.Contracts.FileTransferring.FileReceiveResponse> StartStartNewUploadSession(Replay.Common.Contracts.FileTransferring.FileReceiveRequest fileUploadRequest)
        {
            // This is the Task form of StartNewUploadSession. The Start prefix is added to an
            // operation name that already begins with Start, which gives the doubled name.
            var uri = new UriTemplate("slave/newsession/");
			var parameters = new NameValueCollection();
            var arguments = new List<object>();
            arguments.Add(fileUploadRequest);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewUploadSession()");
                // The in-memory dispatch still names the StartNewUploadSession operation, not this
                // method's own name.
                var task = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.FileTransferring.FileReceiveResponse>("Replay.Core.Contracts.Replication.IReplicationCommunication","StartNewUploadSession", arguments);
                // EndMark is chained on, and the original task is returned unchanged to the
                // caller.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return task;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.StartNewUploadSession()");
                // The request body and verb are the same as in the blocking form, and only the
                // execution is started asynchronously.
                var task = StartExecuteServiceCall<Replay.Common.Contracts.FileTransferring.FileReceiveResponse, Replay.Common.Contracts.FileTransferring.FileReceiveRequest>(uri.BindByName(Uri, parameters), fileUploadRequest, "POST");
                task.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return task;
            }
        }


		
		
		#region Code Generation Reference
        /* CodeMetaMethed info:ContinueUploadFile
         * Uri format:slave/sessions/{uploadSessionId}/data/{dataSize}
         * Return: Void
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.ContinueUploadFile

        /// <param name="uploadSessionId">The upload session id.</param>
        /// <param name="dataSize">Size of the data.</param>
        /// <param name="content">The content.</param>
         #endregion
        public void ContinueUploadFile(System.String uploadSessionId, System.String dataSize, Microsoft.Http.HttpContent content)
        {
            // Both the session id and the chunk size are path segments, while the payload is the
            // HttpContent. For example, encoded values S and D give slave/sessions/S/data/D
            // relative to Uri.
            var uri = new UriTemplate("slave/sessions/{uploadSessionId}/data/{dataSize}");
			var parameters = new NameValueCollection();
			parameters.Add("uploadSessionId", ParameterEncoder.Encode(uploadSessionId));
			// dataSize is a string and goes through ParameterEncoder like the id. No numeric check
			// or comparison with the content length is done here.
			parameters.Add("dataSize", ParameterEncoder.Encode(dataSize));
            var arguments = new List<object>();
            // No in-memory call follows, so this list is built but never handed to anything in
            // this method.
            arguments.Add(uploadSessionId);
            arguments.Add(dataSize);

            // This is always streamed over HTTP. There is no DoInMemoryCalls branch and no
            // performance mark, and content is passed to StreamExecuteServiceCall as given.
            StreamExecuteServiceCall(uri.BindByName(Uri, parameters), "POST", content);
        }

        #region Code Generation Reference
        /* CodeMetaMethed info:ContinueUploadFile
         * Uri format:slave/sessions/{uploadSessionId}/data/{dataSize}
         * Return: Void
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.ContinueUploadFile

        /// <param name="uploadSessionId">The upload session id.</param>
        /// <param name="dataSize">Size of the data.</param>
        /// <param name="content">The content.</param>
         #endregion
        public Task StartContinueUploadFile(System.String uploadSessionId, System.String dataSize, Microsoft.Http.HttpContent content)
        {
            // This builds the same session and size path as ContinueUploadFile, so both must keep
            // the template in step.
            var uri = new UriTemplate("slave/sessions/{uploadSessionId}/data/{dataSize}");
			var parameters = new NameValueCollection();
			parameters.Add("uploadSessionId", ParameterEncoder.Encode(uploadSessionId));
			parameters.Add("dataSize", ParameterEncoder.Encode(dataSize));
            var arguments = new List<object>();
            arguments.Add(uploadSessionId);
            arguments.Add(dataSize);

            // The base class's task is returned directly, with nothing chained on it and no timing
            // mark.
            return StartStreamExecuteServiceCall(uri.BindByName(Uri, parameters), "POST", content);
        }


		
		
		#region Code Generation Reference
        /* CodeMetaMethed info:EndUploadFile
         * Uri format:slave/sessions/{uploadSessionId}/
         * Return: Void
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.EndUploadFile

        /// <param name="uploadSessionId">The upload session id.</param>
         #endregion
        public void EndUploadFile(System.String uploadSessionId)
        {
            // EndUploadFile and CancelUploadFile share this session URI. Over HTTP only the verb
            // tells them apart: POST here and DELETE in CancelUploadFile.
            var uri = new UriTemplate("slave/sessions/{uploadSessionId}/");
			var parameters = new NameValueCollection();
			parameters.Add("uploadSessionId", ParameterEncoder.Encode(uploadSessionId));
            var arguments = new List<object>();
            arguments.Add(uploadSessionId);

            // The in-memory branch ignores the URI and passes only the raw session id to the
            // operation.
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.EndUploadFile()");
                // The non-generic overload is used because the operation returns nothing.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication","EndUploadFile", arguments);
                performanceLogger.EndMark(tag);
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.EndUploadFile()");
                // This sends a POST with no body, so the bound session URI carries everything the
                // request needs.
                ExecuteServiceCall(uri.BindByName(Uri, parameters),"POST");
                performanceLogger.EndMark(tag);
            }
        }


        #region Code Generation Reference
        /* CodeMetaMethed info:EndUploadFile
         * Uri format:slave/sessions/{uploadSessionId}/
         * Return: Void
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.EndUploadFile

        /// <param name="uploadSessionId">The upload session id.</param>
         #endregion
        public Task StartEndUploadFile(System.String uploadSessionId)
        {
            // The Task form of EndUploadFile uses the same URI and POST verb, so changing one of
            // them means changing both.
            var uri = new UriTemplate("slave/sessions/{uploadSessionId}/");
			var parameters = new NameValueCollection();
			parameters.Add("uploadSessionId", ParameterEncoder.Encode(uploadSessionId));
            var arguments = new List<object>();
            arguments.Add(uploadSessionId);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.EndUploadFile()");
                // The non-generic in-memory starter returns a plain Task, matching the void
                // operation.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication","EndUploadFile", arguments);
                // EndMark runs when the call completes in any state, and the original task is
                // returned rather than the continuation.
                task.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return task;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.EndUploadFile()");
                // The POST to the session URI is started without a body, just as in the blocking
                // form.
                var task = StartExecuteServiceCall(uri.BindByName(Uri, parameters),"POST");
                task.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return task;
            }
        }


		
		
		#region Code Generation Reference
        /* CodeMetaMethed info:CancelUploadFile
         * Uri format:slave/sessions/{uploadSessionId}/
         * Return: Void
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.CancelUploadFile

        /// <param name="uploadSessionId">The upload session id.</param>
         #endregion
        public void CancelUploadFile(System.String uploadSessionId)
        {
            // The session URI is the same as in EndUploadFile; the verb chosen below sets the
            // request apart.
            var uri = new UriTemplate("slave/sessions/{uploadSessionId}/");
			var parameters = new NameValueCollection();
			parameters.Add("uploadSessionId", ParameterEncoder.Encode(uploadSessionId));
            var arguments = new List<object>();
            arguments.Add(uploadSessionId);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.CancelUploadFile()");
                // In memory, the operation is chosen by the CancelUploadFile name rather than by a
                // verb, so the shared URI plays no part here.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication","CancelUploadFile", arguments);
                performanceLogger.EndMark(tag);
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.CancelUploadFile()");
                // DELETE on the session URI. Over HTTP, this verb is the only difference from the
                // request EndUploadFile sends.
                ExecuteServiceCall(uri.BindByName(Uri, parameters),"DELETE");
                performanceLogger.EndMark(tag);
            }
        }


        #region Code Generation Reference
        /* CodeMetaMethed info:CancelUploadFile
         * Uri format:slave/sessions/{uploadSessionId}/
         * Return: Void
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.CancelUploadFile

        /// <param name="uploadSessionId">The upload session id.</param>
         #endregion
        public Task StartCancelUploadFile(System.String uploadSessionId)
        {
            // The Task form of CancelUploadFile binds the same session URI and uses DELETE as
            // well.
            var uri = new UriTemplate("slave/sessions/{uploadSessionId}/");
			var parameters = new NameValueCollection();
			parameters.Add("uploadSessionId", ParameterEncoder.Encode(uploadSessionId));
            var arguments = new List<object>();
            arguments.Add(uploadSessionId);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.CancelUploadFile()");
                // The in-memory operation name is CancelUploadFile, matching the blocking form.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication","CancelUploadFile", arguments);
                task.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return task;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.CancelUploadFile()");
                // The DELETE is started, and the mark is closed by the continuation on the next
                // line whatever the result.
                var task = StartExecuteServiceCall(uri.BindByName(Uri, parameters),"DELETE");
                task.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return task;
            }
        }


		
		
		#region Code Generation Reference
        /* CodeMetaMethed info:GetRepositoryFreeSpaceForAgent
         * Uri format:slave/agents/{agentId}
         * Return: UInt64
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.GetRepositoryFreeSpaceForAgent

        /// <param name="agentId">The agent id.</param>
        /// <returns>The request result is UInt64</returns>
         #endregion
        public System.UInt64 GetRepositoryFreeSpaceForAgent(System.String agentId)
        {
            // The agent id is the only path segment, for example encoded id A gives
            // slave/agents/A. The reply is read as UInt64, so the free space cannot be negative.
            var uri = new UriTemplate("slave/agents/{agentId}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var arguments = new List<object>();
            arguments.Add(agentId);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRepositoryFreeSpaceForAgent()");
                // The in-memory result is typed UInt64 as well, so both branches return the same
                // unsigned value type.
                var invokeResult = ExecuteInMemoryServiceCall<System.UInt64>("Replay.Core.Contracts.Replication.IReplicationCommunication","GetRepositoryFreeSpaceForAgent", arguments);
                performanceLogger.EndMark(tag);
                return invokeResult;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRepositoryFreeSpaceForAgent()");
                // GET with no body. The UInt64 type argument is the only thing that shapes the
                // reply here.
                var invokeResult = ExecuteServiceCall<System.UInt64>(uri.BindByName(Uri, parameters),"GET");
                performanceLogger.EndMark(tag);
                return invokeResult;
            }
        }


        #region Code Generation Reference
        /* CodeMetaMethed info:GetRepositoryFreeSpaceForAgent
         * Uri format:slave/agents/{agentId}
         * Return: UInt64
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.GetRepositoryFreeSpaceForAgent

        /// <param name="agentId">The agent id.</param>
         #endregion
        public Task<System.UInt64> StartGetRepositoryFreeSpaceForAgent(System.String agentId)
        {
            // The Task form binds the same slave/agents/{agentId} path as the blocking
            // GetRepositoryFreeSpaceForAgent.
            var uri = new UriTemplate("slave/agents/{agentId}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var arguments = new List<object>();
            arguments.Add(agentId);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRepositoryFreeSpaceForAgent()");
                // The started in-memory call yields Task<UInt64>, matching the HTTP branch's
                // return type.
                var task = StartExecuteInMemoryServiceCall<System.UInt64>("Replay.Core.Contracts.Replication.IReplicationCommunication","GetRepositoryFreeSpaceForAgent", arguments);
                task.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return task;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRepositoryFreeSpaceForAgent()");
                // The GET is started and returned with a timing continuation, so a caller reads
                // the value from the returned task.
                var task = StartExecuteServiceCall<System.UInt64>(uri.BindByName(Uri, parameters),"GET");
                task.ContinueWith(t => { performanceLogger.EndMark(tag); });
                return task;
            }
        }

		
		
		#region Code Generation Reference
        /* CodeMetaMethed info:CachedGetRepositoryFreeSpaceForAgent
         * Uri format:slave/agents/{agentId}
         * Return: UInt64
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.CachedGetRepositoryFreeSpaceForAgent

        /// <param name="agentId">The agent id.</param>
        /// <returns>The request result is UInt64</returns>
         #endregion
        public CachedResponse<System.UInt64> CachedGetRepositoryFreeSpaceForAgent(System.String agentId, string knownETag)
        {
            // This uses the same URI and GET as GetRepositoryFreeSpaceForAgent and adds knownETag.
            // There is no in-memory branch, so the call always goes over HTTP.
            var uri = new UriTemplate("slave/agents/{agentId}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var arguments = new List<object>();
            arguments.Add(agentId);

            // The cached call is still timed, with the same tag rule as the uncached ones.
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            // The mark uses the uncached operation name, so timings for cached and uncached
            // free-space calls are recorded under one label.
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRepositoryFreeSpaceForAgent()");
            // The overload that takes knownETag returns CachedResponse<UInt64> instead of the bare
            // value, letting the caller pass its known tag with the request.
            var cachedResponse = ExecuteServiceCall<System.UInt64>(uri.BindByName(Uri, parameters),"GET", knownETag);
            performanceLogger.EndMark(tag);
            return cachedResponse;
        }

        #region Code Generation Reference
        /* CodeMetaMethed info:StartCachedGetRepositoryFreeSpaceForAgent
         * Uri format:slave/agents/{agentId}
         * Return: UInt64
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.StartCachedGetRepositoryFreeSpaceForAgent

        /// <param name="agentId">The agent id.</param>
        #endregion
        public Task<CachedResponse<System.UInt64>> StartCachedGetRepositoryFreeSpaceForAgent(System.String agentId, string knownETag)
        {
            // This is the Task form of the cached call and binds the agent path the same way.
            var uri = new UriTemplate("slave/agents/{agentId}");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var arguments = new List<object>();
            arguments.Add(agentId);

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            // The label matches the uncached calls, so all four free-space methods are recorded
            // under one mark name.
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.GetRepositoryFreeSpaceForAgent()");
            // Always HTTP. knownETag goes to the base call, and the task yields a
            // CachedResponse<UInt64>.
            var task = StartExecuteServiceCall<System.UInt64>(uri.BindByName(Uri, parameters), "GET", knownETag);
            // The original task is returned, so the mark may close after the caller has already
            // seen the result.
            task.ContinueWith(t => { performanceLogger.EndMark(tag); });
            return task;
        }

		
		
		#region Code Generation Reference
        /* CodeMetaMethed info:VerifyReplicationAbility
         * Uri format:slave/agents/{agentId}/replication/verifyStart
         * Return: Void
         */
        #endregion
        #region Interface operation:Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyReplicationAbility

        /// <param name="agentId">The agent id.</param>
         #endregion
        public void VerifyReplicationAbility(System.String agentId)
        {
            // The agent id is the only variable. For example, encoded id A gives
            // slave/agents/A/replication/verifyStart relative to Uri.
            var uri = new UriTemplate("slave/agents/{agentId}/replication/verifyStart");
			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            var arguments = new List<object>();
            // The raw agent id is the only positional argument for the in-memory
            // VerifyReplicationAbility operation.
            arguments.Add(agentId);

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyReplicationAbility()");
                // There is no result to inspect, so the caller learns only whether the in-memory
                // call returned.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication","VerifyReplicationAbility", arguments);
                performanceLogger.EndMark(tag);
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.VerifyReplicationAbility()");
                // A GET with no body and no typed result. The method reports only by returning,
                // with no value passed back.
                ExecuteServiceCall(uri.BindByName(Uri, parameters),"GET");
                performanceLogger.EndMark(tag);
            }
        }


        #endregion
    }
}
