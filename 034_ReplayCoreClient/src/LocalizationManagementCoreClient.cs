/*
 * Client-side proxy for a localization management service, reached over HTTP beneath a
 * "localization/" sub-path of the given base address. Each operation has a blocking form, a
 * Task-returning "Start" form, and, for the two read operations, ETag-aware "Cached" forms. When
 * DoInMemoryCalls is set, the blocking and Start forms skip HTTP and invoke the contract method by
 * interface name and method name with an argument list; otherwise they bind a URI template and
 * issue GET or POST through the base class. The four Cached methods shown always take the HTTP
 * path whatever the flag says. The current WebPerformanceLogger brackets every call with StartMark
 * and EndMark under a shared tag.
 */
namespace Replay.Core.Client
{
	using System;
	using System.Collections.Specialized;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	
	using Microsoft.Http;
	
	using Replay.Profiling;
	
	using WCFClientBase;

	/// <summary>The service client for core localization management</summary>
	public class LocalizationManagementCoreClient : ClientBase, ILocalizationManagementCoreClient
	{
		internal LocalizationManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "localization/"))
		{
			// Both flags are set before any call runs; DoInMemoryCalls picks the branch in every
			// non-cached method below.
			DoInMemoryCalls = doInMemoryCalls;
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// Passes the already combined address, so the reset targets the "localization/" root and
		/// not the caller's original base.
		/// </summary>
		public void ResetConnection() { ResetConnection(Uri); }
		#region GetCurrentCulture

		/// <summary>
		/// The template, query collection and argument list are built up front for both branches.
		/// The in-memory branch reads only args, and the HTTP branch reads only the template and
		/// query collection.
		/// </summary>
		public Replay.Localization.Management.Contracts.CultureNameInfo GetCurrentCulture()
		{
			var uriTemplate = new UriTemplate("currentCulture");
			var queryString = new NameValueCollection();
			var args = new List<object>();

			// What we actually want to test are WCF roundtrips.
			// For many, but not all Rpc methods, the overhead of parsing the request uri
			// and sending it to clients can be avoided.
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				// A fresh GUID is created only when the current logger is a
				// WebPerformanceLoggerImplementation. That gives each overlapping call its own
				// key, so EndMark closes the matching StartMark; other logger types get no
				// generated GUID.
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.GetCurrentCulture()");
				
				// The service is located by the contract's full interface name and the method
				// name, not by URL. The args list is empty because the operation takes no
				// parameters.
				var result = ExecuteInMemoryServiceCall<Replay.Localization.Management.Contracts.CultureNameInfo>("Replay.Localization.Management.Contracts.ILocalizationManagement", "GetCurrentCulture", args);
				
				performanceLogger.EndMark(tag);
				
				return result;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.GetCurrentCulture()");
				
				// With an empty query collection there is nothing to substitute, so the bound
				// address is the client Uri plus "currentCulture", fetched with GET.
				var result = ExecuteServiceCall<Replay.Localization.Management.Contracts.CultureNameInfo>(uriTemplate.BindByName(Uri, queryString), "GET");
				
				// If the call throws, this EndMark is skipped and the mark stays open, because no
				// try/finally surrounds the call.
				performanceLogger.EndMark(tag);
				
				return result;
			}
		}

		/// <summary>
		/// StartMark runs synchronously before the task is created, so the measured span covers the
		/// whole asynchronous round trip.
		/// </summary>
		public Task<Replay.Localization.Management.Contracts.CultureNameInfo> StartGetCurrentCulture()
		{
			var uriTemplate = new UriTemplate("currentCulture");
			var queryString = new NameValueCollection();
			var args = new List<object>();

			// What we actually want to test are WCF roundtrips.
			// For many, but not all Rpc methods, the overhead of parsing the request uri
			// and sending it to clients can be avoided.
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.GetCurrentCulture()");
				
				var result = StartExecuteInMemoryServiceCall<Replay.Localization.Management.Contracts.CultureNameInfo>("Replay.Localization.Management.Contracts.ILocalizationManagement", "GetCurrentCulture", args);
				// ContinueWith with default options runs on success, fault or cancellation, so the
				// mark is closed in every outcome. The method returns the original task, not the
				// continuation, so callers see its result or exception unchanged.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				
				return result;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.GetCurrentCulture()");
				
				var result = StartExecuteServiceCall<Replay.Localization.Management.Contracts.CultureNameInfo>(uriTemplate.BindByName(Uri, queryString), "GET");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				
				return result;
			}
		}

		/// <summary>
		/// The caller's ETag goes to the base call along with the GET, and the result comes back
		/// wrapped in a CachedResponse. No in-memory branch exists here, so this always performs an
		/// HTTP request even when DoInMemoryCalls is true.
		/// </summary>
		public CachedResponse<Replay.Localization.Management.Contracts.CultureNameInfo> CachedGetCurrentCulture(string knownETag)
		{
			var uriTemplate = new UriTemplate("currentCulture");
			var queryString = new NameValueCollection();
			var args = new List<object>();

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			// The mark uses the same label as the uncached form, so the logger cannot tell cached
			// and uncached timings apart by label.
			performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.GetCurrentCulture()");
			
			// The three-argument ExecuteServiceCall overload is the one that accepts the known
			// ETag and yields a CachedResponse rather than the bare contract type.
			var result = ExecuteServiceCall<Replay.Localization.Management.Contracts.CultureNameInfo>(uriTemplate.BindByName(Uri, queryString), "GET", knownETag);
			
			performanceLogger.EndMark(tag);
			
			return result;
		}

		/// <summary>
		/// This is the asynchronous counterpart of CachedGetCurrentCulture: it also uses HTTP only
		/// and closes the mark in a continuation when the task completes.
		/// </summary>
		public Task<CachedResponse<Replay.Localization.Management.Contracts.CultureNameInfo>> StartCachedGetCurrentCulture(string knownETag)
		{
			var uriTemplate = new UriTemplate("currentCulture");
			var queryString = new NameValueCollection();
			var args = new List<object>();

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.GetCurrentCulture()");
			
			var result = StartExecuteServiceCall<Replay.Localization.Management.Contracts.CultureNameInfo>(uriTemplate.BindByName(Uri, queryString), "GET", knownETag);
			result.ContinueWith(t => performanceLogger.EndMark(tag));
			
			return result;
		}

		#endregion

		#region GetAvailableCultures

		/// <summary>
		/// Same structure as GetCurrentCulture, but against the "availableCultures" template and
		/// returning the collection contract type.
		/// </summary>
		public Replay.Localization.Management.Contracts.CultureNameInfoCollection GetAvailableCultures()
		{
			var uriTemplate = new UriTemplate("availableCultures");
			var queryString = new NameValueCollection();
			var args = new List<object>();

			// What we actually want to test are WCF roundtrips.
			// For many, but not all Rpc methods, the overhead of parsing the request uri
			// and sending it to clients can be avoided.
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.GetAvailableCultures()");
				
				// The interface name must match the one used by the other operations, because the
				// in-memory dispatcher resolves the service by this string.
				var result = ExecuteInMemoryServiceCall<Replay.Localization.Management.Contracts.CultureNameInfoCollection>("Replay.Localization.Management.Contracts.ILocalizationManagement", "GetAvailableCultures", args);
				
				performanceLogger.EndMark(tag);
				
				return result;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.GetAvailableCultures()");
				
				var result = ExecuteServiceCall<Replay.Localization.Management.Contracts.CultureNameInfoCollection>(uriTemplate.BindByName(Uri, queryString), "GET");
				
				performanceLogger.EndMark(tag);
				
				return result;
			}
		}

		/// <summary>
		/// The Task-returning form of GetAvailableCultures: the mark is opened now and closed by a
		/// continuation on either branch.
		/// </summary>
		public Task<Replay.Localization.Management.Contracts.CultureNameInfoCollection> StartGetAvailableCultures()
		{
			var uriTemplate = new UriTemplate("availableCultures");
			var queryString = new NameValueCollection();
			var args = new List<object>();

			// What we actually want to test are WCF roundtrips.
			// For many, but not all Rpc methods, the overhead of parsing the request uri
			// and sending it to clients can be avoided.
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.GetAvailableCultures()");
				
				var result = StartExecuteInMemoryServiceCall<Replay.Localization.Management.Contracts.CultureNameInfoCollection>("Replay.Localization.Management.Contracts.ILocalizationManagement", "GetAvailableCultures", args);
				// The continuation captures performanceLogger and tag, so the logger instance read
				// at start is the one that ends the mark, even if Current has changed by
				// completion.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				
				return result;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.GetAvailableCultures()");
				
				var result = StartExecuteServiceCall<Replay.Localization.Management.Contracts.CultureNameInfoCollection>(uriTemplate.BindByName(Uri, queryString), "GET");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				
				return result;
			}
		}

		/// <summary>
		/// The ETag-aware fetch of the culture list, which always goes over HTTP and wraps the
		/// result in a CachedResponse.
		/// </summary>
		public CachedResponse<Replay.Localization.Management.Contracts.CultureNameInfoCollection> CachedGetAvailableCultures(string knownETag)
		{
			var uriTemplate = new UriTemplate("availableCultures");
			var queryString = new NameValueCollection();
			var args = new List<object>();

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.GetAvailableCultures()");
			
			var result = ExecuteServiceCall<Replay.Localization.Management.Contracts.CultureNameInfoCollection>(uriTemplate.BindByName(Uri, queryString), "GET", knownETag);
			
			performanceLogger.EndMark(tag);
			
			return result;
		}

		/// <summary>
		/// The asynchronous ETag-aware fetch of the culture list; the returned task is the
		/// underlying service task with EndMark chained after it.
		/// </summary>
		public Task<CachedResponse<Replay.Localization.Management.Contracts.CultureNameInfoCollection>> StartCachedGetAvailableCultures(string knownETag)
		{
			var uriTemplate = new UriTemplate("availableCultures");
			var queryString = new NameValueCollection();
			var args = new List<object>();

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.GetAvailableCultures()");
			
			var result = StartExecuteServiceCall<Replay.Localization.Management.Contracts.CultureNameInfoCollection>(uriTemplate.BindByName(Uri, queryString), "GET", knownETag);
			result.ContinueWith(t => performanceLogger.EndMark(tag));
			
			return result;
		}

		#endregion

		#region SetCurrentCulture

		/// <summary>
		/// The culture identifier is a string and goes into both branches. For HTTP it fills the
		/// {lcid} path segment of "newCulture/{lcid}"; in memory it becomes the single positional
		/// argument.
		/// </summary>
		public void SetCurrentCulture(string lcid)
		{
			var uriTemplate = new UriTemplate("newCulture/{lcid}");
			var queryString = new NameValueCollection();
			// The key "lcid" must equal the template placeholder name, otherwise BindByName has no
			// value for {lcid}. The value is run through ParameterEncoder before it is placed in
			// the path.
			queryString.Add("lcid", ParameterEncoder.Encode(lcid));
			var args = new List<object>();
			// The in-memory branch receives the raw lcid, not the encoded form used for the URL.
			args.Add(lcid);

			// What we actually want to test are WCF roundtrips.
			// For many, but not all Rpc methods, the overhead of parsing the request uri
			// and sending it to clients can be avoided.
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.SetCurrentCulture()");
				
				// This overload of ExecuteInMemoryServiceCall takes no type argument, since the
				// operation returns nothing.
				ExecuteInMemoryServiceCall("Replay.Localization.Management.Contracts.ILocalizationManagement", "SetCurrentCulture", args);
				
				performanceLogger.EndMark(tag);
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.SetCurrentCulture()");
				
				// The culture change is sent as POST with the identifier in the path and no result
				// read back.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, queryString), "POST");
				
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Returns a plain Task, since there is no result value; completion or fault of the task is
		/// all that signals the outcome.
		/// </summary>
		public Task StartSetCurrentCulture(string lcid)
		{
			var uriTemplate = new UriTemplate("newCulture/{lcid}");
			var queryString = new NameValueCollection();
			queryString.Add("lcid", ParameterEncoder.Encode(lcid));
			var args = new List<object>();
			args.Add(lcid);

			// What we actually want to test are WCF roundtrips.
			// For many, but not all Rpc methods, the overhead of parsing the request uri
			// and sending it to clients can be avoided.
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.SetCurrentCulture()");
				
				// The in-memory task is returned directly, with EndMark attached as a side
				// continuation.
				var result = StartExecuteInMemoryServiceCall("Replay.Localization.Management.Contracts.ILocalizationManagement", "SetCurrentCulture", args);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				
				return result;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Localization.Management.Contracts.ILocalizationManagement.SetCurrentCulture()");
				
				// The POST is started asynchronously, and the returned task carries any HTTP
				// failure to the caller.
				var result = StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryString), "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				
				return result;
			}
		}

		#endregion

	}
}
