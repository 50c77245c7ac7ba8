/*
 * Wraps the agent's HyperV management service, with a blocking method and a Start-prefixed
 * Task-returning method for each operation. Every call builds a fresh UriTemplate, an encoded
 * path-value collection and an argument list. DoInMemoryCalls then picks one of two routes: the
 * base class's in-memory dispatch, keyed by contract interface name and method name, or an HTTP
 * call to the bound URI. Most calls are bracketed by WebPerformanceLogger start and end marks; the
 * streaming chunk reads are not. Configuration-file downloads need a sequence of calls: open a
 * session with a file path, read chunks by session id, then end or cancel that session.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using Replay.Common.Contracts.FileTransferring;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Agent.Client
{
	/// <summary>
	/// Declares no fields of its own, so its only state is what the constructor hands to ClientBase
	/// (the endpoint URI and two flags). Each method builds its request from scratch, so calls are
	/// independent of one another except for the order the download session methods need.
	/// </summary>
	public class HyperVManagementAgentClient : ClientBase, IHyperVManagementAgentClient
	{

		internal HyperVManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) :
			base(clientProxy, new Uri(uri, "hypervManagement/"))
		{
			// Every operation below reads this flag at call time to pick in-memory dispatch or
			// HTTP. The exceptions are the ETag and streaming methods, which always use HTTP.
			DoInMemoryCalls = doInMemoryCalls;
			// Handed to the base class together with DoInMemoryCalls; none of the operations in
			// this class read it directly.
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		public void ResetConnection()
		{
			// Passes this.Uri, which already ends in the hypervManagement/ segment. The reset
			// therefore targets this client's endpoint, not the root URI given to the constructor.
			base.ResetConnection(this.Uri);
		}








        #region HyperVManagement
        /// <summary>
        /// Cleans the orphaned registry keys.
        /// </summary>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.CleanOrphanedRegistryKeys()</para>
        /// </remarks>
        public void CleanOrphanedRegistryKeys()
        {
            // The template has no placeholders. Binding it with an empty collection adds only this
            // fixed segment to the endpoint URI.
            UriTemplate uriTemplate = new UriTemplate("cleanOrphanedRegistryKeys");
            NameValueCollection queryStringValues = new NameValueCollection();
            // Holds the arguments for in-memory dispatch in contract parameter order. It is empty
            // here because the contract method takes no parameters; the HTTP branch does not use
            // it.
            List<object> requestValues = new List<object>();
            // The in-memory branch names the contract interface and method as strings. Renaming
            // either on the contract side breaks this path without any compile error, while the
            // HTTP branch keeps working.
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                // A GUID tag is made only when the current logger is the concrete
                // WebPerformanceLoggerImplementation. Any other logger type gets string.Empty, so
                // no GUID is generated for it.
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // Uses category "WCF" and the fully qualified contract method as the label. The
                // label is the same in both branches, so in-memory and HTTP timings of one
                // operation share a label.
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.CleanOrphanedRegistryKeys()");
                base.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.IHyperVManagement", "CleanOrphanedRegistryKeys", requestValues);
                // Not in a finally block. If the call throws, the exception propagates before
                // EndMark runs and the started mark is never ended.
                measurements.EndMark(measurementTag);
            }
            else
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.CleanOrphanedRegistryKeys()");
                // Binds the template against this.Uri and issues a bodyless GET. Both branches
                // mark the same label, so only the route differs.
                base.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryStringValues), "GET");
                measurements.EndMark(measurementTag);
            }
        }

        /// <summary>
        /// Asynchronously starts executing the WCF method 'HyperVManagement.CleanOrphanedRegistryKeys()'.
        /// </summary>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.CleanOrphanedRegistryKeys()</para>
        /// </remarks>
        public Task StartCleanOrphanedRegistryKeys()
        {
            // Builds the same template, collection and argument list as the blocking variant, so
            // both variants address the same resource.
            UriTemplate uriTemplate = new UriTemplate("cleanOrphanedRegistryKeys");
            NameValueCollection queryStringValues = new NameValueCollection();
            List<object> requestValues = new List<object>();
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.CleanOrphanedRegistryKeys()");
                // Returns at once with a Task for the in-memory invocation, so StartMark above
                // fires before the work completes.
                Task responseTask = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.IHyperVManagement", "CleanOrphanedRegistryKeys", requestValues);
                // ContinueWith with no options runs after the task completes, whether it succeeds,
                // faults or is canceled. The mark therefore always ends. The continuation Task is
                // discarded, so awaiting the returned task does not wait for EndMark.
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                // Returns the original task, not the continuation, so the caller sees the call's
                // own result and exceptions.
                return responseTask;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.CleanOrphanedRegistryKeys()");
                // HTTP counterpart of the in-memory start: a bodyless GET whose completion, in any
                // state, ends the mark.
                Task responseTask = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryStringValues), "GET");
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
        }

        /// <summary>
        /// Gets the registry clean status.
        /// </summary>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.GetRegistryCleanStatus()</para>
        /// </remarks>
        public Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus GetRegistryCleanStatus()
        {
            // A read-only lookup sent as a bodyless GET. The template has no placeholders, so the
            // status is not scoped by any argument.
            UriTemplate uriTemplate = new UriTemplate("getRegistryCleanStatus");
            NameValueCollection queryStringValues = new NameValueCollection();
            List<object> requestValues = new List<object>();
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.GetRegistryCleanStatus()");
                // The generic argument tells the in-memory dispatcher which type to return. It
                // must match the contract method's return type.
                Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus returnValue = base.ExecuteInMemoryServiceCall<Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus>("Replay.Agent.Contracts.HyperV.IHyperVManagement", "GetRegistryCleanStatus", requestValues);
                measurements.EndMark(measurementTag);
                return returnValue;
            }
            else
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.GetRegistryCleanStatus()");
                // Same typed call over HTTP, where the generic argument gives the type the
                // response is read as.
                Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus returnValue = base.ExecuteServiceCall<Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus>(uriTemplate.BindByName(this.Uri, queryStringValues), "GET");
                measurements.EndMark(measurementTag);
                return returnValue;
            }
        }

        /// <summary>
        /// Asynchronously starts executing the WCF method 'HyperVManagement.GetRegistryCleanStatus'.
        /// </summary>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.GetRegistryCleanStatus()</para>
        /// </remarks>
        public Task<Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus> StartGetRegistryCleanStatus()
        {
            UriTemplate uriTemplate = new UriTemplate("getRegistryCleanStatus");
            NameValueCollection queryStringValues = new NameValueCollection();
            List<object> requestValues = new List<object>();
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.GetRegistryCleanStatus()");
                // The Task's result type matches the blocking variant's return type, so callers
                // can switch between them without converting.
                Task<Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus> responseTask = StartExecuteInMemoryServiceCall<Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus>("Replay.Agent.Contracts.HyperV.IHyperVManagement", "GetRegistryCleanStatus", requestValues);
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.GetRegistryCleanStatus()");
                // Starts the typed GET. The returned task carries the status, and the logger
                // continuation runs beside it.
                Task<Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus> responseTask = StartExecuteServiceCall<Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus>(uriTemplate.BindByName(this.Uri, queryStringValues), "GET");
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
        }

        /// <summary>
        /// Gets the registry clean status which is only transmitted if the underlying data has changed since the previous lookup.
        /// </summary>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.GetRegistryCleanStatus()</para>
        /// </remarks>
        public CachedResponse<Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus> CachedGetRegistryCleanStatus(string knownETag)
        {
            // Has no DoInMemoryCalls branch and always goes over HTTP, because the ETag overload
            // exists only on the HTTP route here.
            UriTemplate uriTemplate = new UriTemplate("getRegistryCleanStatus");
            NameValueCollection queryStringValues = new NameValueCollection();
            List<object> requestValues = new List<object>();
            WebPerformanceLogger measurements = WebPerformanceLogger.Current;
            string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.GetRegistryCleanStatus()");
            // Passes knownETag as the third argument of the ETag-aware overload. The result is a
            // CachedResponse wrapper, not the bare status, so callers read the status through it.
            CachedResponse<Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus> returnValue = base.ExecuteServiceCall<Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus>(uriTemplate.BindByName(this.Uri, queryStringValues), "GET", knownETag);
            measurements.EndMark(measurementTag);
            // The mark ends before returning. As in the other blocking methods, an exception from
            // the call skips EndMark.
            return returnValue;
        }

        /// <summary>
        /// Asynchronously starts executing the WCF method 'HyperVManagement.GetRegistryCleanStatus' with a known ETag.
        /// </summary>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.GetRegistryCleanStatus()</para>
        /// </remarks>
        public Task<CachedResponse<Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus>> StartCachedGetRegistryCleanStatus(string knownETag)
        {
            // Uses the same segment as GetRegistryCleanStatus. The cached and uncached lookups
            // differ only in the ETag argument and the wrapped result type.
            UriTemplate uriTemplate = new UriTemplate("getRegistryCleanStatus");
            NameValueCollection queryStringValues = new NameValueCollection();
            List<object> requestValues = new List<object>();
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.GetRegistryCleanStatus()");
            // Task-returning form of the ETag call. Like its blocking twin, it ignores
            // DoInMemoryCalls.
            Task<CachedResponse<Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus>> responseTask = StartExecuteServiceCall<Contracts.HyperV.RegistryCleaner.HyperVOrphanedRegistryKeysCleanStatus>(uriTemplate.BindByName(this.Uri, queryStringValues), "GET", knownETag);
            // The continuation ends the mark whatever the outcome, without delaying or changing
            // the task handed back.
            responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
            return responseTask;
        }

        /// <summary>
        /// Cancels the registry clean.
        /// </summary>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.CancelRegistryClean()</para>
        /// </remarks>
        public void CancelRegistryClean()
        {
            // The in-memory branch dispatches by the contract method name CancelRegistryClean.
            // This path segment is used only by the HTTP branch, so the two routes are named
            // independently.
            UriTemplate uriTemplate = new UriTemplate("cancelRegistrylClean");
            NameValueCollection queryStringValues = new NameValueCollection();
            List<object> requestValues = new List<object>();
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.CancelRegistryClean()");
                // Has no return value. A failure in the in-memory call surfaces as an exception
                // that skips EndMark.
                base.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.IHyperVManagement", "CancelRegistryClean", requestValues);
                measurements.EndMark(measurementTag);
            }
            else
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.CancelRegistryClean()");
                // Sent as GET, like the other registry-cleaner operations, even though it changes
                // server-side work.
                base.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryStringValues), "GET");
                measurements.EndMark(measurementTag);
            }
        }

        /// <summary>
        /// Asynchronously starts executing the WCF method 'HyperVManagement.CancelRegistryClean()'.
        /// </summary>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.CancelRegistryClean()</para>
        /// </remarks>
        public Task StartCancelRegistryClean()
        {
            // Same segment as the blocking cancel, so both variants reach the same HTTP resource.
            UriTemplate uriTemplate = new UriTemplate("cancelRegistrylClean");
            NameValueCollection queryStringValues = new NameValueCollection();
            List<object> requestValues = new List<object>();
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.CancelRegistryClean()");
                // The void contract method gives a non-generic Task, which completes when the
                // in-memory call finishes.
                Task responseTask = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.IHyperVManagement", "CancelRegistryClean", requestValues);
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.CancelRegistryClean()");
                // Bodyless GET wrapped in a Task; the mark ends through the continuation below.
                Task responseTask = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryStringValues), "GET");
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
        }
        #endregion

        #region Download HyperVVirtualMachineConfigurationFile
        /// <summary>
        /// Starts to transmit a file for a HyperVVirtualMachineConfigurationFile.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.StartVirtualMachineConfigurationFileTransmitSession()</para>
        /// </remarks>
        public FileTransmitResponse StartVirtualMachineConfigurationFileTransmitSession(string filePath)
        {
            // First step of the download sequence. It must succeed before ContinueTransmit,
            // EndTransmit or CancelTransmit can be called, because those need the session id the
            // server issues.
            UriTemplate uriTemplate = new UriTemplate("download/newsession/");
            NameValueCollection queryStringValues = new NameValueCollection();
            // The file path is the single in-memory argument. In the HTTP branch it goes in the
            // request body instead of the URI, so it needs no path encoding.
            List<object> requestValues = new List<object>() { filePath };
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.StartVirtualMachineConfigurationFileTransmitSession()");
                // The in-memory dispatcher returns the FileTransmitResponse directly, with no
                // serialization round trip through a URI.
                FileTransmitResponse returnValue = base.ExecuteInMemoryServiceCall<FileTransmitResponse>("Replay.Agent.Contracts.HyperV.IHyperVManagement", "StartVirtualMachineConfigurationFileTransmitSession", requestValues);
                measurements.EndMark(measurementTag);
                return returnValue;
            }
            else
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.StartVirtualMachineConfigurationFileTransmitSession()");
                // Response type comes first and body type second in the generic arguments. The
                // string filePath is sent as the POST body to the fixed newsession segment.
                FileTransmitResponse returnValue = base.ExecuteServiceCall<FileTransmitResponse, string>(uriTemplate.BindByName(this.Uri, queryStringValues), filePath, "POST");
                measurements.EndMark(measurementTag);
                return returnValue;
            }
        }

        /// <summary>
        /// Asynchronously starts executing the WCF method 'HyperVManagement.StartVirtualMachineConfigurationFileTransmitSession'.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.StartVirtualMachineConfigurationFileTransmitSession()</para>
        /// </remarks>
        public Task<FileTransmitResponse> StartStartVirtualMachineConfigurationFileTransmitSession(string filePath)
        {
            UriTemplate uriTemplate = new UriTemplate("download/newsession/");
            NameValueCollection queryStringValues = new NameValueCollection();
            List<object> requestValues = new List<object>() { filePath };
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.StartVirtualMachineConfigurationFileTransmitSession()");
                // Task form of the in-memory session start. The response arrives when the task
                // completes, not when this method returns.
                Task<FileTransmitResponse> responseTask = StartExecuteInMemoryServiceCall<FileTransmitResponse>("Replay.Agent.Contracts.HyperV.IHyperVManagement", "StartVirtualMachineConfigurationFileTransmitSession", requestValues);
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.StartVirtualMachineConfigurationFileTransmitSession()");
                // Posts filePath as the body and yields the response through the task; the mark
                // ends in the continuation.
                Task<FileTransmitResponse> responseTask = StartExecuteServiceCall<FileTransmitResponse, string>(uriTemplate.BindByName(this.Uri, queryStringValues), filePath, "POST");
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
        }

        /// <summary>
        /// Continues to transmit a file.
        /// </summary>
        /// <param name="fileTransmitSessionId">The file transmit session id.</param>
        /// <param name="bytesToRead">The bytes to read.</param>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.ContinueTransmitVirtualMachineConfigurationFile()</para>
        /// </remarks>
        public Stream ContinueTransmitVirtualMachineConfigurationFile(string fileTransmitSessionId, string bytesToRead)
        {

            // Two placeholders, so the collection below needs an entry named exactly
            // fileTransmitSessionId and one named exactly bytesToRead. For example, session abc
            // and 65536 bytes fill the path as download/sessions/abc/data/65536, using whatever
            // ParameterEncoder.Encode returns for each value.
            UriTemplate uriTemplate = new UriTemplate("/download/sessions/{fileTransmitSessionId}/data/{bytesToRead}");
            NameValueCollection queryStringValues = new NameValueCollection();
            // Encodes each value before binding, so a session id or count with URI-sensitive
            // characters lands in its own path segment.
            queryStringValues.Add("fileTransmitSessionId", ParameterEncoder.Encode(fileTransmitSessionId));
            // bytesToRead is a string, so the caller formats the chunk size itself; this method
            // does not parse or range-check it.
            queryStringValues.Add("bytesToRead", ParameterEncoder.Encode(bytesToRead));
            // Built like the argument lists elsewhere, but neither streaming method has an
            // in-memory branch to use it.
            List<object> requestValues = new List<object>() 
			{
				fileTransmitSessionId, 
				bytesToRead
			};

            // Always goes over HTTP through the stream overload, whatever DoInMemoryCalls says. No
            // performance marks are set. The Stream is returned to the caller unread.
            return base.StreamExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryStringValues), "POST");
        }

        /// <summary>
        /// Asynchronously starts executing the WCF method 'HyperVManagement.ContinueTransmitVirtualMachineConfigurationFile'.
        /// </summary>
        /// <param name="fileTransmitSessionId">The file transmit session id.</param>
        /// <param name="bytesToRead">The bytes to read.</param>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.ContinueTransmitVirtualMachineConfigurationFile()</para>
        /// </remarks>
        public Task<Stream> StartContinueTransmitVirtualMachineConfigurationFile(string fileTransmitSessionId, string bytesToRead)
        {
            // Same template and encoded values as the blocking chunk read, so both variants
            // request the same chunk for the same arguments.
            UriTemplate uriTemplate = new UriTemplate("/download/sessions/{fileTransmitSessionId}/data/{bytesToRead}");
            NameValueCollection queryStringValues = new NameValueCollection();
            queryStringValues.Add("fileTransmitSessionId", ParameterEncoder.Encode(fileTransmitSessionId));
            queryStringValues.Add("bytesToRead", ParameterEncoder.Encode(bytesToRead));
            List<object> requestValues = new List<object>() 
			{
				fileTransmitSessionId, 
				bytesToRead
			};
            // Returns a Task of Stream from the base's streaming start method. No logger
            // continuation is attached, unlike the other Start methods.
            return base.StartStreamExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryStringValues), "POST");
        }

        /// <summary>
        /// Ends the transmission of a file after the download is complete.
        /// </summary>
        /// <param name="fileTransmitSessionId">The file transmit session id.</param>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.EndTransmitVirtualMachineConfigurationFile()</para>
        /// </remarks>
        public void EndTransmitVirtualMachineConfigurationFile(string fileTransmitSessionId)
        {
            // Shares its path with CancelTransmit. Only the HTTP verb tells them apart: POST here
            // ends the session, and DELETE in CancelTransmit discards it.
            UriTemplate uriTemplate = new UriTemplate("/download/sessions/{fileTransmitSessionId}/");
            NameValueCollection queryStringValues = new NameValueCollection();
            queryStringValues.Add("fileTransmitSessionId", ParameterEncoder.Encode(fileTransmitSessionId));
            // The session id is the single in-memory argument, matching the contract method's one
            // parameter.
            List<object> requestValues = new List<object>() 
			{
				fileTransmitSessionId
			};
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.EndTransmitVirtualMachineConfigurationFile()");
                // Finishes the session when the in-memory route is used. Call it only after the
                // last chunk read, since the session id is then no longer used.
                base.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.IHyperVManagement", "EndTransmitVirtualMachineConfigurationFile", requestValues);
                measurements.EndMark(measurementTag);
            }
            else
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.EndTransmitVirtualMachineConfigurationFile()");
                // A bodyless POST to the session path; the id travels only in the URI.
                base.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryStringValues), "POST");
                measurements.EndMark(measurementTag);
            }
        }

        /// <summary>
        /// Asynchronously starts executing the WCF method 'HyperVManagement.EndTransmitVirtualMachineConfigurationFile'.
        /// </summary>
        /// <param name="fileTransmitSessionId">The file transmit session id.</param>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.EndTransmitVirtualMachineConfigurationFile()</para>
        /// </remarks>
        public Task StartEndTransmitVirtualMachineConfigurationFile(string fileTransmitSessionId)
        {
            // Same session path as the blocking end, so both variants close the same session.
            UriTemplate uriTemplate = new UriTemplate("/download/sessions/{fileTransmitSessionId}/");
            NameValueCollection queryStringValues = new NameValueCollection();
            queryStringValues.Add("fileTransmitSessionId", ParameterEncoder.Encode(fileTransmitSessionId));
            List<object> requestValues = new List<object>() 
			{
				fileTransmitSessionId
			};
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.EndTransmitVirtualMachineConfigurationFile()");
                // Task form of the in-memory end call; the session is closed once the task
                // completes.
                Task responseTask = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.IHyperVManagement", "EndTransmitVirtualMachineConfigurationFile", requestValues);
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.EndTransmitVirtualMachineConfigurationFile()");
                // Returns a Task for the bodyless POST; the mark ends through the continuation.
                Task responseTask = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryStringValues), "POST");
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
        }

        /// <summary>
        /// Cancels the transmission of a file.
        /// </summary>
        /// <param name="fileTransmitSessionId">The file transmit session id.</param>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.CancelTransmitVirtualMachineConfigurationFile()</para>
        /// </remarks>
        public void CancelTransmitVirtualMachineConfigurationFile(string fileTransmitSessionId)
        {

            // Same path as EndTransmit. Using a different verb on the same resource keeps cancel
            // and normal completion as separate operations on one session.
            UriTemplate uriTemplate = new UriTemplate("/download/sessions/{fileTransmitSessionId}/");
            NameValueCollection queryStringValues = new NameValueCollection();
            queryStringValues.Add("fileTransmitSessionId", ParameterEncoder.Encode(fileTransmitSessionId));
            List<object> requestValues = new List<object>() 
			{
				fileTransmitSessionId
			};
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.CancelTransmitVirtualMachineConfigurationFile()");
                // Dispatches to the contract's cancel method by name, so the in-memory route does
                // not depend on any HTTP verb.
                base.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.IHyperVManagement", "CancelTransmitVirtualMachineConfigurationFile", requestValues);
                measurements.EndMark(measurementTag);
            }
            else
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.CancelTransmitVirtualMachineConfigurationFile()");
                // DELETE on the session path marks this call as discarding the session, not
                // completing it.
                base.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryStringValues), "DELETE");
                measurements.EndMark(measurementTag);
            }
        }

        /// <summary>
        /// Asynchronously starts executing the WCF method 'HyperVManagement.CancelTransmitVirtualMachineConfigurationFile'.
        /// </summary>
        /// <param name="fileTransmitSessionId">The file transmit session id.</param>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.CancelTransmitVirtualMachineConfigurationFile()</para>
        /// </remarks>
        public Task StartCancelTransmitVirtualMachineConfigurationFile(string fileTransmitSessionId)
        {
            // Builds the same encoded session path as the blocking cancel.
            UriTemplate uriTemplate = new UriTemplate("/download/sessions/{fileTransmitSessionId}/");
            NameValueCollection queryStringValues = new NameValueCollection();
            queryStringValues.Add("fileTransmitSessionId", ParameterEncoder.Encode(fileTransmitSessionId));
            List<object> requestValues = new List<object>() 
			{
				fileTransmitSessionId
			};
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.CancelTransmitVirtualMachineConfigurationFile()");
                // Task form of the in-memory cancel; completion means the dispatcher has run the
                // cancel method.
                Task responseTask = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.IHyperVManagement", "CancelTransmitVirtualMachineConfigurationFile", requestValues);
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.CancelTransmitVirtualMachineConfigurationFile()");
                // Returns a Task for the DELETE; the continuation ends the mark whatever the
                // outcome.
                Task responseTask = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryStringValues), "DELETE");
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
        }
        #endregion
		
		#region GetVirtualMachineSystemSettingData/SetVirtualMachineSystemSettingData

        /// <summary>
        /// Gets the virtual machine system settings data.
        /// </summary>
        /// <param name="virtualMachineId">The HyperVVirtualMachine ID.</param>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.GetVirtualMachineSystemSettingsData()</para>
        /// </remarks>
        public HyperVVirtualMachineWmiSettingCollection GetVirtualMachineSystemSettingsData(string virtualMachineId)
        {
            // The virtual machine id fills the only placeholder. A read of one machine's settings
            // is a GET, with the id in the path and no body.
            UriTemplate uriTemplate = new UriTemplate("/systemSettingData/{virtualMachineId}");
            NameValueCollection queryStringValues = new NameValueCollection();
            // The key must match the template placeholder name exactly, or BindByName has no value
            // for that variable.
            queryStringValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));

            List<object> requestValues = new List<object>() 
			{
				virtualMachineId
			};

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.GetVirtualMachineSystemSettingsData()");
                // Returns the settings collection from the in-memory dispatcher, typed by the
                // generic argument.
                HyperVVirtualMachineWmiSettingCollection returnValue = base.ExecuteInMemoryServiceCall<HyperVVirtualMachineWmiSettingCollection>("Replay.Agent.Contracts.HyperV.IHyperVManagement", "GetVirtualMachineSystemSettingsData", requestValues);
                measurements.EndMark(measurementTag);
                return returnValue;
            }
            else
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.GetVirtualMachineSystemSettingsData()");
                // Reads the same collection over HTTP. The returned object can be changed and
                // handed to SetVirtualMachineSystemSettingsData.
                HyperVVirtualMachineWmiSettingCollection returnValue = base.ExecuteServiceCall<HyperVVirtualMachineWmiSettingCollection>(uriTemplate.BindByName(this.Uri, queryStringValues), "GET");
                measurements.EndMark(measurementTag);
                return returnValue;
            }
        }

        /// <summary>
        /// Asynchronously starts executing the WCF method 'HyperVManagement.GetVirtualMachineSystemSettingsData'.
        /// </summary>
        /// <param name="virtualMachineId">The HyperVVirtualMachine ID.</param>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.GetVirtualMachineSystemSettingsData()</para>
        /// </remarks>
        public Task<HyperVVirtualMachineWmiSettingCollection> StartGetVirtualMachineSystemSettingsData(string virtualMachineId)
        {
            // Same template and encoded id as the blocking read.
            UriTemplate uriTemplate = new UriTemplate("/systemSettingData/{virtualMachineId}");
            NameValueCollection queryStringValues = new NameValueCollection();
            queryStringValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
            List<object> requestValues = new List<object>() 
			{
				virtualMachineId
			};
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.GetVirtualMachineSystemSettingsData()");
                // Task form of the in-memory read; the collection is the task's result.
                Task<HyperVVirtualMachineWmiSettingCollection> responseTask = StartExecuteInMemoryServiceCall<HyperVVirtualMachineWmiSettingCollection>("Replay.Agent.Contracts.HyperV.IHyperVManagement", "GetVirtualMachineSystemSettingsData", requestValues);
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.GetVirtualMachineSystemSettingsData()");
                // Typed GET as a Task; the mark ends through the continuation whatever the
                // outcome.
                Task<HyperVVirtualMachineWmiSettingCollection> responseTask = StartExecuteServiceCall<HyperVVirtualMachineWmiSettingCollection>(uriTemplate.BindByName(this.Uri, queryStringValues), "GET");
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
        }

        /// <summary>
        /// Updates the virtual machine system settings data.
        /// </summary>
        /// <param name="virtualMachineId">The HyperVVirtualMachine ID.</param>
        /// <param name="settings">The settings.</param>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.SetVirtualMachineSystemSettingsData()</para>
        /// </remarks>
        public void SetVirtualMachineSystemSettingsData(string virtualMachineId, HyperVVirtualMachineWmiSettingCollection settings)
        {

            // The placeholder here is named fileTransmitSessionId, and the next lines fill it with
            // the virtual machine id. The template name and the collection key must stay identical
            // for binding to succeed.
            UriTemplate uriTemplate = new UriTemplate("/updateSystemSettingData/{fileTransmitSessionId}/");
            NameValueCollection queryStringValues = new NameValueCollection();
            queryStringValues.Add("fileTransmitSessionId", ParameterEncoder.Encode(virtualMachineId));
            // Contract argument order is the virtual machine id, then the settings. The in-memory
            // dispatcher receives them in this order.
            List<object> requestValues = new List<object>() 
			{
				virtualMachineId, 
				settings
			};
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.SetVirtualMachineSystemSettingsData()");
                // Passes both id and settings to the in-memory contract method. No value is
                // returned.
                base.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.IHyperVManagement", "SetVirtualMachineSystemSettingsData", requestValues);
                measurements.EndMark(measurementTag);
            }
            else
            {
                WebPerformanceLogger measurements = WebPerformanceLogger.Current;
                string measurementTag = measurements is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                measurements.StartMark(measurementTag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.SetVirtualMachineSystemSettingsData()");
                // The settings collection goes as the POST body, and the machine id travels only
                // in the bound path. The call's return value is not used.
                base.ExecuteServiceCall<HyperVVirtualMachineWmiSettingCollection>(uriTemplate.BindByName(this.Uri, queryStringValues), settings, "POST");
                measurements.EndMark(measurementTag);
            }
        }

        /// <summary>
        /// Asynchronously starts executing the WCF method 'HyperVManagement.SetVirtualMachineSystemSettingsData'.
        /// </summary>
        /// <param name="virtualMachineId">The HyperVVirtualMachine ID.</param>
        /// <param name="settings">The settings.</param>
        /// <remarks>
        /// 	<para><strong>WCF Contract Method Name</strong> : HyperVManagement.SetVirtualMachineSystemSettingsData()</para>
        /// </remarks>
        public Task StartSetVirtualMachineSystemSettingsData(string virtualMachineId, HyperVVirtualMachineWmiSettingCollection settings)
        {
            // Same template as the blocking update, with the machine id bound to the
            // fileTransmitSessionId placeholder.
            UriTemplate uriTemplate = new UriTemplate("/updateSystemSettingData/{fileTransmitSessionId}/");
            NameValueCollection queryStringValues = new NameValueCollection();
            queryStringValues.Add("fileTransmitSessionId", ParameterEncoder.Encode(virtualMachineId));
            List<object> requestValues = new List<object>() 
			{
				virtualMachineId, 
				settings
			};
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.SetVirtualMachineSystemSettingsData()");
                // Task form of the in-memory update; both arguments are passed in contract order.
                Task responseTask = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.IHyperVManagement", "SetVirtualMachineSystemSettingsData", requestValues);
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.IHyperVManagement.SetVirtualMachineSystemSettingsData()");
                // Posts the settings as the body and returns a non-generic Task. The mark ends
                // through the continuation, whatever the outcome.
                Task responseTask = StartExecuteServiceCall<HyperVVirtualMachineWmiSettingCollection>(uriTemplate.BindByName(this.Uri, queryStringValues), settings, "POST");
                responseTask.ContinueWith(t => performanceLogger.EndMark(tag));
                return responseTask;
            }
        }
        #endregion
		
    }
}
