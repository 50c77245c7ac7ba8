/*
 * Calls the white-labeling service's two read operations, white-labeling info and placeholder
 * replacements, either as HTTP GET requests under the whitelabeling/ path or as in-memory calls
 * routed by interface and method name. The constructor fixes the service root and the
 * DoInMemoryCalls choice. Every plain and Start method checks that flag per call, while the Cached
 * variants always go over HTTP and pass a known ETag. Each call is bracketed by a
 * StartMark/EndMark pair on the current WebPerformanceLogger, with one label shared by all four
 * variants of an operation. Start methods return the underlying task and end the mark in a
 * continuation.
 */
namespace Replay.Core.Client
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Globalization;
	using System.Threading.Tasks;
	using Replay.Common.WhiteLabeling.Contracts;
	using Replay.Core.Contracts;
	using Replay.Profiling;
	using WCFClientBase;

	/// <summary>
	/// A client for the Replay.Core.Contracts.IWhiteLabelingManagementCore service
	/// </summary>
	public class WhiteLabelingManagementCoreClient : ClientBase, IWhiteLabelingManagementCoreClient, Replay.Agent.Client.IWhiteLabelingManagementAgentClient
	{
		internal WhiteLabelingManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "whitelabeling/"))
		{
			// DoInMemoryCalls is consulted by the plain and Start methods on each call; the Cached
			// methods take the HTTP path whatever it holds.
			this.DoInMemoryCalls = doInMemoryCalls;
			this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		public void ResetConnection()
		{
			// Passes this client's own address, so the base class rebuilds the connection for the
			// endpoint this instance already targets.
			base.ResetConnection(this.Uri);
		}

		/// <summary>
		/// Invokes the Replay.Core.Contracts.IWhiteLabelingManagementCore.GetWhiteLabelingInfo method
		/// </summary>
		public WhiteLabelingInformation GetWhiteLabelingInfo()
		{
			// The template has no variables and uriVars stays empty, so BindByName only appends
			// the fixed segment: .../whitelabeling/ plus whiteLabelingInfo gives
			// .../whitelabeling/whiteLabelingInfo.
			var uriTemplate = new UriTemplate("whiteLabelingInfo");
			var uriVars = new NameValueCollection();
			// Empty argument list for the in-memory dispatch, matching the parameterless
			// operation.
			var parameters = new List<object>();
			
			// In-memory mode skips HTTP and routes by the contract interface name and method name
			// as strings, so those strings must match the service side exactly; a rename there is
			// not caught at compile time.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				// A fresh GUID tag is created only when the current logger is
				// WebPerformanceLoggerImplementation, so with that logger each call's StartMark
				// and EndMark share an identifier no other call uses; other loggers receive the
				// same fixed tag for every call.
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// The label is formatted with the invariant culture and reads
				// Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement.GetWhiteLabelingInfo(),
				// naming the shared contract interface rather than the Core one in the summary.
				performanceLogger.StartMark(tag, "WCF", string.Format(CultureInfo.InvariantCulture, "{0}.GetWhiteLabelingInfo()", "Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement"));
				var result = base.ExecuteInMemoryServiceCall<WhiteLabelingInformation>("Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement", "GetWhiteLabelingInfo", parameters);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", string.Format(CultureInfo.InvariantCulture, "{0}.GetWhiteLabelingInfo()", "Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement"));
				// HTTP path: a GET to the bound address. The mark is ended only after the result
				// is back, so the measured span covers the full round trip.
				var result = base.ExecuteServiceCall<WhiteLabelingInformation>(uriTemplate.BindByName(this.Uri, uriVars), "GET");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Invokes the Replay.Core.Contracts.IWhiteLabelingManagementCore.GetWhiteLabelingInfo method asynchronously.
		/// </summary>
		public Task<WhiteLabelingInformation> StartGetWhiteLabelingInfo()
		{
			var uriTemplate = new UriTemplate("whiteLabelingInfo");
			var uriVars = new NameValueCollection();
			var parameters = new List<object>();

			if (DoInMemoryCalls)
			{
				// The logger is held in a local, so the continuation ends the mark on the same
				// logger object that started it, whatever WebPerformanceLogger.Current returns by
				// then.
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", string.Format(CultureInfo.InvariantCulture, "{0}.GetWhiteLabelingInfo()", "Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement"));
				var task = base.StartExecuteInMemoryServiceCall<WhiteLabelingInformation>("Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement", "GetWhiteLabelingInfo", parameters);
				// The continuation runs whether the task completes, faults or is cancelled, since
				// no continuation options are given. The original task, not the continuation, is
				// returned, so callers get its result or exception and may observe completion
				// before EndMark has run.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", string.Format(CultureInfo.InvariantCulture, "{0}.GetWhiteLabelingInfo()", "Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement"));
				var task = base.StartExecuteServiceCall<WhiteLabelingInformation>(uriTemplate.BindByName(this.Uri, uriVars), "GET");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// Invokes the Replay.Core.Contracts.IWhiteLabelingManagementCore.GetWhiteLabelingInfo method using HTTP caching.
		/// </summary>
		public CachedResponse<WhiteLabelingInformation> CachedGetWhiteLabelingInfo(string knownETag)
		{
			var uriTemplate = new UriTemplate("whiteLabelingInfo");
			var uriVars = new NameValueCollection();
			var parameters = new List<object>();
			
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", string.Format(CultureInfo.InvariantCulture, "{0}.GetWhiteLabelingInfo()", "Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement"));
			// Always uses HTTP, even when DoInMemoryCalls is set, and passes knownETag to the base
			// call along with the GET. The return is a CachedResponse wrapper rather than the bare
			// WhiteLabelingInformation.
			var result = base.ExecuteServiceCall<WhiteLabelingInformation>(uriTemplate.BindByName(this.Uri, uriVars), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
		}
		/// <summary>
		/// Invokes the Replay.Core.Contracts.IWhiteLabelingManagementCore.GetWhiteLabelingInfo method asynchronously using HTTP caching
		/// </summary>
		public Task<CachedResponse<WhiteLabelingInformation>> StartCachedGetWhiteLabelingInfo(string knownETag)
		{
			var uriTemplate = new UriTemplate("whiteLabelingInfo");
			var uriVars = new NameValueCollection();
			var parameters = new List<object>();
			
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", string.Format(CultureInfo.InvariantCulture, "{0}.GetWhiteLabelingInfo()", "Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement"));
			// Same ETag-aware GET as CachedGetWhiteLabelingInfo, started asynchronously; the
			// continuation below closes the mark.
			var task = base.StartExecuteServiceCall<WhiteLabelingInformation>(uriTemplate.BindByName(this.Uri, uriVars), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}

		/// <summary>
		/// Invokes the Replay.Core.Contracts.IWhiteLabelingManagementCore.GetPlaceholdersReplacements method
		/// </summary>
		public StringToStringDictionary GetPlaceholdersReplacements()
		{
			// Same URI binding as whiteLabelingInfo: with an empty uriVars the request goes to
			// .../whitelabeling/getPlaceholdersReplacements.
			var uriTemplate = new UriTemplate("getPlaceholdersReplacements");
			var uriVars = new NameValueCollection();
			var parameters = new List<object>();
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", string.Format(CultureInfo.InvariantCulture, "{0}.GetPlaceholdersReplacements()", "Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement"));
				// The result is typed as StringToStringDictionary. The in-memory and HTTP branches
				// differ only in the call that fetches it, so timing and labelling stay comparable
				// between modes.
				var result = base.ExecuteInMemoryServiceCall<StringToStringDictionary>("Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement", "GetPlaceholdersReplacements", parameters);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", string.Format(CultureInfo.InvariantCulture, "{0}.GetPlaceholdersReplacements()", "Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement"));
				var result = base.ExecuteServiceCall<StringToStringDictionary>(uriTemplate.BindByName(this.Uri, uriVars), "GET");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Invokes the Replay.Core.Contracts.IWhiteLabelingManagementCore.GetPlaceholdersReplacements method asynchronously.
		/// </summary>
		public Task<StringToStringDictionary> StartGetPlaceholdersReplacements()
		{
			var uriTemplate = new UriTemplate("getPlaceholdersReplacements");
			var uriVars = new NameValueCollection();
			var parameters = new List<object>();

			// Mirrors StartGetWhiteLabelingInfo: the flag picks the branch, and each branch
			// returns the underlying task with EndMark attached as a continuation.
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", string.Format(CultureInfo.InvariantCulture, "{0}.GetPlaceholdersReplacements()", "Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement"));
				var task = base.StartExecuteInMemoryServiceCall<StringToStringDictionary>("Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement", "GetPlaceholdersReplacements", parameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", string.Format(CultureInfo.InvariantCulture, "{0}.GetPlaceholdersReplacements()", "Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement"));
				var task = base.StartExecuteServiceCall<StringToStringDictionary>(uriTemplate.BindByName(this.Uri, uriVars), "GET");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// Invokes the Replay.Core.Contracts.IWhiteLabelingManagementCore.GetPlaceholdersReplacements method using HTTP caching.
		/// </summary>
		public CachedResponse<StringToStringDictionary> CachedGetPlaceholdersReplacements(string knownETag)
		{
			var uriTemplate = new UriTemplate("getPlaceholdersReplacements");
			var uriVars = new NameValueCollection();
			var parameters = new List<object>();
			
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", string.Format(CultureInfo.InvariantCulture, "{0}.GetPlaceholdersReplacements()", "Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement"));
			// HTTP-only like the other Cached methods; knownETag goes to the base call, and the
			// answer comes back as a CachedResponse of the dictionary.
			var result = base.ExecuteServiceCall<StringToStringDictionary>(uriTemplate.BindByName(this.Uri, uriVars), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
		}
		/// <summary>
		/// Invokes the Replay.Core.Contracts.IWhiteLabelingManagementCore.GetPlaceholdersReplacements method asynchronously using HTTP caching
		/// </summary>
		public Task<CachedResponse<StringToStringDictionary>> StartCachedGetPlaceholdersReplacements(string knownETag)
		{
			var uriTemplate = new UriTemplate("getPlaceholdersReplacements");
			var uriVars = new NameValueCollection();
			var parameters = new List<object>();
			
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", string.Format(CultureInfo.InvariantCulture, "{0}.GetPlaceholdersReplacements()", "Replay.Common.WhiteLabeling.Contracts.IWhiteLabelingManagement"));
			var task = base.StartExecuteServiceCall<StringToStringDictionary>(uriTemplate.BindByName(this.Uri, uriVars), "GET", knownETag);
			// EndMark is attached after the task has started. If the task has already finished,
			// ContinueWith schedules the continuation at once, so the mark is closed in either
			// case.
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}
	}
}
