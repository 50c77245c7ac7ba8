/*
 * Fetches a Guid identifier from a service at "id/" under the supplied base address, in blocking
 * and Task-returning forms, plain and with a known ETag. The plain forms use an in-process
 * dispatch by contract and operation name when DoInMemoryCalls is set, and an HTTP GET otherwise;
 * the ETag forms always use HTTP. Every method opens a performance mark before the call and closes
 * it after the call, or once the task completes.
 */
using Replay.Common.Contracts.ApplicationId;
using Replay.Profiling;
using WCFClientBase;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

namespace Replay.Core.Client
{
	public class ApplicationIdManagementCoreClient : ClientBase, IApplicationIdManagementCoreClient
	{
		private const string ContractName = "Replay.Common.Contracts.ApplicationId.IApplicationIdManagement";
		private const string GetIdMarkName = "Replay.Common.Contracts.ApplicationId.IApplicationIdManagement.GetId()";

		internal ApplicationIdManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "id/"))
		{
			this.DoInMemoryCalls = doInMemoryCalls;
			this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		public void ResetConnection()
		{
			ResetConnection(Uri);
		}

		private static string CreateMarkTag(WebPerformanceLogger performanceLogger)
		{
			// Only WebPerformanceLoggerImplementation gets a fresh Guid tag for each call, so its
			// marks stay apart; any other logger receives an empty tag for each mark.
			return performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
		}

		#region IApplicationIdManagement

		public Guid GetId()
		{
			// An empty template bound with no parameters adds no path or query, so the GET targets
			// the client's own Uri.
			UriTemplate template = new UriTemplate(string.Empty);
			NameValueCollection parameters = new NameValueCollection();
			// GetId takes no arguments, so the in-memory dispatch gets an empty list.
			List<object> arguments = new List<object>();

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = CreateMarkTag(performanceLogger);
			performanceLogger.StartMark(tag, "WCF", GetIdMarkName);

			Guid result;
			if (DoInMemoryCalls)
				result = ExecuteInMemoryServiceCall<Guid>(ContractName, "GetId", arguments);
			else
				result = ExecuteServiceCall<Guid>(template.BindByName(Uri, parameters), "GET");

			performanceLogger.EndMark(tag);
			return result;
		}

		public Task<Guid> StartGetId()
		{
			UriTemplate template = new UriTemplate(string.Empty);
			NameValueCollection parameters = new NameValueCollection();
			List<object> arguments = new List<object>();

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = CreateMarkTag(performanceLogger);
			performanceLogger.StartMark(tag, "WCF", GetIdMarkName);

			Task<Guid> task;
			if (DoInMemoryCalls)
				task = StartExecuteInMemoryServiceCall<Guid>(ContractName, "GetId", arguments);
			else
				task = StartExecuteServiceCall<Guid>(template.BindByName(Uri, parameters), "GET");

			// The continuation closes the mark when the task ends, whether it succeeds or fails;
			// the caller gets the original task rather than the continuation.
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}

		public CachedResponse<Guid> CachedGetId(string knownETag)
		{
			UriTemplate template = new UriTemplate(string.Empty);
			NameValueCollection parameters = new NameValueCollection();

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = CreateMarkTag(performanceLogger);
			performanceLogger.StartMark(tag, "WCF", GetIdMarkName);

			// The known ETag is sent with the request and the result comes back as a
			// CachedResponse; there is no in-memory branch here.
			CachedResponse<Guid> result = ExecuteServiceCall<Guid>(template.BindByName(Uri, parameters), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
		}

		public Task<CachedResponse<Guid>> StartCachedGetId(string knownETag)
		{
			UriTemplate template = new UriTemplate(string.Empty);
			NameValueCollection parameters = new NameValueCollection();

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = CreateMarkTag(performanceLogger);
			performanceLogger.StartMark(tag, "WCF", GetIdMarkName);

			Task<CachedResponse<Guid>> task = StartExecuteServiceCall<Guid>(template.BindByName(Uri, parameters), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}

		#endregion
	}
}
