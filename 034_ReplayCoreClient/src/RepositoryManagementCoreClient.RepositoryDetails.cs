/*
 * Gives typed access to four repository-management read operations, such as repository summaries,
 * one repository by id, extended repository information and deferred-delete statistics. Most
 * operations come in four forms: a blocking call, a Start call returning a Task, a Cached call
 * taking a known ETag, and a Start form of the Cached call. Blocking and Start forms check
 * DoInMemoryCalls and either invoke the named contract method in memory with positional arguments
 * or send an HTTP GET to a URI bound from a UriTemplate against the base Uri. Cached forms always
 * use HTTP. Every form brackets its work with a StartMark/EndMark pair on the current web
 * performance logger.
 */
using System;
using System.ServiceModel;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// <summary>
	/// This class provides access to the IRepositoryManagement service.  It extends this
	/// functionality with InMemory services, ManagementMethodCallResult, 
	/// and both asynchronous and ETag support.
	/// </summary>
	public partial class RepositoryManagementCoreClient : ClientBase, IRepositoryManagementCoreClient
	{
		/// <summary>
		/// Returns the summaries wrapped in ManagementMethodCallResult, which is why it calls the
		/// Wrapped variants of both the in-memory and the HTTP execute methods; the other
		/// operations in this class hand back the contract type directly.
		/// </summary>
		public ManagementMethodCallResult<Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection> GetO3EAndPhantomRepositorySummaries()
		{
			// The template has no variables, so the empty name-value collection below is enough
			// for BindByName to produce a complete URI.
			var template = new UriTemplate("repositorySummariesO3E");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			// DoInMemoryCalls chooses the transport: when true the HTTP template is built but
			// never bound, and only the parameters list is used.
			if (DoInMemoryCalls)
			{
			    var performanceLogger = Profiling.WebPerformanceLogger.Current;
				// A fresh GUID is made only when the current logger is a
				// WebPerformanceLoggerImplementation, giving each call its own mark key; for any
				// other logger type no unique key is generated.
				var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
				    ? System.Guid.NewGuid().ToString() : string.Empty;
			    performanceLogger.StartMark(tag, "WCF",
			        "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetO3EAndPhantomRepositorySummaries()");
			    // The contract interface and method are named as strings, so renaming the contract
			    // method is not caught by the compiler here and must be matched by hand.
			    var ret = ExecuteInMemoryServiceCallWrapped<Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetO3EAndPhantomRepositorySummaries", parameters);
			    performanceLogger.EndMark(tag);
			    return ret;
			}
			// HTTP path; it repeats the profiling setup under other variable names because the
			// in-memory branch has already returned.
			var profiler = Profiling.WebPerformanceLogger.Current;
			var mark = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(profiler))
				? System.Guid.NewGuid().ToString() : string.Empty;
			profiler.StartMark(mark, "WCF",
			    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetO3EAndPhantomRepositorySummaries()");
			// BindByName resolves the relative template against the client's base Uri, and the
			// request is issued as a GET.
			var httpResult = ExecuteServiceCallWrapped<Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection>(template.BindByName (Uri, nameValueCollection), "GET");
			profiler.EndMark(mark);
			return httpResult;
		}
		/// <summary>
		/// Async counterpart of the blocking call; it returns the Task from the execute method
		/// itself, not the continuation that closes the profiling mark.
		/// </summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection> StartGetO3EAndPhantomRepositorySummaries()
		{
			var template = new UriTemplate("repositorySummariesO3E");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			if (DoInMemoryCalls)
			{
				var performanceLogger = Profiling.WebPerformanceLogger.Current;
				var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
				    ? System.Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF",
				    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetO3EAndPhantomRepositorySummaries()");
				var ret = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetO3EAndPhantomRepositorySummaries", parameters);
				// The continuation runs whether the task succeeds, faults or is cancelled, so the
				// mark is always closed; its own Task is discarded, so the caller neither waits
				// for EndMark nor sees an exception it might throw.
				ret.ContinueWith(t => performanceLogger.EndMark(tag));
				return ret;
			}
			else
			{
				var performanceLogger = Profiling.WebPerformanceLogger.Current;
				var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
				    ? System.Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF",
				    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetO3EAndPhantomRepositorySummaries()");
				// StartMark runs synchronously before this call, so the recorded span covers
				// everything from here until the task completes.
				var ret = StartExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection>(template.BindByName (Uri, nameValueCollection), "GET");
				ret.ContinueWith(t => performanceLogger.EndMark(tag));
				return ret;
			}
		}
        /// <summary>
        /// Unlike the plain and Start forms, the Cached form has no DoInMemoryCalls check and
        /// always goes over HTTP, even when in-memory calls are switched on.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection> CachedGetO3EAndPhantomRepositorySummaries(string knownETag)
        {
			var template = new UriTemplate("repositorySummariesO3E");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();
            var performanceLogger = Profiling.WebPerformanceLogger.Current;
            var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
                ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF",
                "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetO3EAndPhantomRepositorySummaries()");
            // The caller's knownETag is passed to the three-argument ExecuteServiceCall overload,
            // and the result comes back as a CachedResponse rather than the bare collection.
            var ret = ExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection>(template.BindByName (Uri, nameValueCollection), "GET", knownETag);
			performanceLogger.EndMark(tag);
            return ret;
        }
        /// <summary>
        /// Async ETag form; like the blocking Cached call it never takes the in-memory route.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection>> StartCachedGetO3EAndPhantomRepositorySummaries(string knownETag)
        {
			var template = new UriTemplate("repositorySummariesO3E");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();
            var performanceLogger = Profiling.WebPerformanceLogger.Current;
            var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
                ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF",
                "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetO3EAndPhantomRepositorySummaries()");
            var ret = StartExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection>(template.BindByName (Uri, nameValueCollection), "GET", knownETag);
            // The lambda captures this logger instance, so EndMark goes to the logger that
            // received StartMark even if WebPerformanceLogger.Current changes before the task
            // finishes.
            ret.ContinueWith(t => performanceLogger.EndMark(tag));
            return ret;
        }
		/// <summary>
		/// Looks up one repository by id and returns RepositoryInfo unwrapped, using the
		/// non-Wrapped execute methods.
		/// </summary>
		public Replay.Core.Contracts.Repositories.RepositoryInfo GetRepositoryById(string id)
		{
			var template = new UriTemplate("repositories/{id}/id");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			// The URI gets the value produced by ParameterEncoder.Encode, but the in-memory
			// parameters below get the id exactly as passed in, so the two transports can receive
			// different text for the same id.
			nameValueCollection.Add ("id", ParameterEncoder.Encode(id));
			var parameters = new System.Collections.Generic.List<object> ();
			// Positional argument list for the in-memory call; its order must follow the contract
			// method's parameter order, here just the id.
			parameters.Add (id);

			if (DoInMemoryCalls)
			{
			    var performanceLogger = Profiling.WebPerformanceLogger.Current;
				var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
				    ? System.Guid.NewGuid().ToString() : string.Empty;
			    performanceLogger.StartMark(tag, "WCF",
			        "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryById()");
			    // The label passed to StartMark is the same for every form of this operation, so a
			    // timing entry does not show whether it came from the in-memory, HTTP, async or
			    // cached path.
			    var ret = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Repositories.RepositoryInfo>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoryById", parameters);
			    performanceLogger.EndMark(tag);
			    return ret;
			}
			var profiler = Profiling.WebPerformanceLogger.Current;
			var mark = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(profiler))
				? System.Guid.NewGuid().ToString() : string.Empty;
			profiler.StartMark(mark, "WCF",
			    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryById()");
			// For example, if Encode returns abc for the id, the {id} segment is filled from the
			// collection and the bound URI ends in repositories/abc/id.
			var httpResult = ExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryInfo>(template.BindByName (Uri, nameValueCollection), "GET");
			profiler.EndMark(mark);
			return httpResult;
		}
		/// <summary>
		/// Async lookup by id; it builds the same encoded URI value and raw parameter list as the
		/// blocking form before choosing a transport.
		/// </summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Repositories.RepositoryInfo> StartGetRepositoryById(string id)
		{
			var template = new UriTemplate("repositories/{id}/id");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			nameValueCollection.Add ("id", ParameterEncoder.Encode(id));
			var parameters = new System.Collections.Generic.List<object> ();
			parameters.Add (id);

			if (DoInMemoryCalls)
			{
				var performanceLogger = Profiling.WebPerformanceLogger.Current;
				var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
				    ? System.Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF",
				    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryById()");
				var ret = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Repositories.RepositoryInfo>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoryById", parameters);
				// Closes the mark when the in-memory task completes, in the same way as the HTTP
				// branch below.
				ret.ContinueWith(t => performanceLogger.EndMark(tag));
				return ret;
			}
			else
			{
				var performanceLogger = Profiling.WebPerformanceLogger.Current;
				var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
				    ? System.Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF",
				    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryById()");
				var ret = StartExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryInfo>(template.BindByName (Uri, nameValueCollection), "GET");
				ret.ContinueWith(t => performanceLogger.EndMark(tag));
				return ret;
			}
		}
        /// <summary>
        /// ETag form of the lookup by id; the id is encoded into the URI exactly as in the uncached
        /// call, and knownETag travels alongside it.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Repositories.RepositoryInfo> CachedGetRepositoryById(string id, string knownETag)
        {
			var template = new UriTemplate("repositories/{id}/id");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			nameValueCollection.Add ("id", ParameterEncoder.Encode(id));
			var parameters = new System.Collections.Generic.List<object> ();
			parameters.Add (id);
            var performanceLogger = Profiling.WebPerformanceLogger.Current;
            var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
                ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF",
                "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryById()");
            // Blocking HTTP GET with the ETag; EndMark follows directly because the call has
            // already returned its CachedResponse.
            var ret = ExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryInfo>(template.BindByName (Uri, nameValueCollection), "GET", knownETag);
			performanceLogger.EndMark(tag);
            return ret;
        }
        /// <summary>
        /// Async ETag form of the lookup by id; the returned task yields a CachedResponse wrapping
        /// RepositoryInfo.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.Repositories.RepositoryInfo>> StartCachedGetRepositoryById(string id, string knownETag)
        {
			var template = new UriTemplate("repositories/{id}/id");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			nameValueCollection.Add ("id", ParameterEncoder.Encode(id));
			var parameters = new System.Collections.Generic.List<object> ();
			parameters.Add (id);
            var performanceLogger = Profiling.WebPerformanceLogger.Current;
            var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
                ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF",
                "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryById()");
            var ret = StartExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryInfo>(template.BindByName (Uri, nameValueCollection), "GET", knownETag);
            ret.ContinueWith(t => performanceLogger.EndMark(tag));
            return ret;
        }
		/// <summary>
		/// Fetches extended information for repositories as a RepositoryExtendedSummaryCollection;
		/// it takes no arguments, so the in-memory call gets an empty parameter list.
		/// </summary>
		public Replay.Core.Contracts.Repositories.RepositoryExtendedSummaryCollection GetRepositoriesExtendedInfo()
		{
			// The template is fixed text with no placeholders, so binding needs no values.
			var template = new UriTemplate("repositories/extendedInfos");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			if (DoInMemoryCalls)
			{
			    var performanceLogger = Profiling.WebPerformanceLogger.Current;
				var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
				    ? System.Guid.NewGuid().ToString() : string.Empty;
			    performanceLogger.StartMark(tag, "WCF",
			        "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoriesExtendedInfo()");
			    var ret = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Repositories.RepositoryExtendedSummaryCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoriesExtendedInfo", parameters);
			    performanceLogger.EndMark(tag);
			    return ret;
			}
			var profiler = Profiling.WebPerformanceLogger.Current;
			var mark = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(profiler))
				? System.Guid.NewGuid().ToString() : string.Empty;
			profiler.StartMark(mark, "WCF",
			    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoriesExtendedInfo()");
			// Plain HTTP GET returning the collection directly, without a
			// ManagementMethodCallResult wrapper.
			var httpResult = ExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryExtendedSummaryCollection>(template.BindByName (Uri, nameValueCollection), "GET");
			profiler.EndMark(mark);
			return httpResult;
		}
		/// <summary>
		/// Async form; both branches return the execute method's own task and attach EndMark as a
		/// side continuation.
		/// </summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Repositories.RepositoryExtendedSummaryCollection> StartGetRepositoriesExtendedInfo()
		{
			var template = new UriTemplate("repositories/extendedInfos");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			if (DoInMemoryCalls)
			{
				var performanceLogger = Profiling.WebPerformanceLogger.Current;
				var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
				    ? System.Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF",
				    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoriesExtendedInfo()");
				var ret = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Repositories.RepositoryExtendedSummaryCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoriesExtendedInfo", parameters);
				ret.ContinueWith(t => performanceLogger.EndMark(tag));
				return ret;
			}
			else
			{
				var performanceLogger = Profiling.WebPerformanceLogger.Current;
				var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
				    ? System.Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF",
				    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoriesExtendedInfo()");
				var ret = StartExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryExtendedSummaryCollection>(template.BindByName (Uri, nameValueCollection), "GET");
				ret.ContinueWith(t => performanceLogger.EndMark(tag));
				return ret;
			}
		}
        /// <summary>
        /// ETag form for the extended information; it has no in-memory route and returns a
        /// CachedResponse.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.Repositories.RepositoryExtendedSummaryCollection> CachedGetRepositoriesExtendedInfo(string knownETag)
        {
			var template = new UriTemplate("repositories/extendedInfos");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();
            var performanceLogger = Profiling.WebPerformanceLogger.Current;
            var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
                ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF",
                "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoriesExtendedInfo()");
            var ret = ExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryExtendedSummaryCollection>(template.BindByName (Uri, nameValueCollection), "GET", knownETag);
			performanceLogger.EndMark(tag);
            return ret;
        }
        /// <summary>
        /// Async ETag form; the mark closes when the HTTP task completes, whatever its outcome.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.Repositories.RepositoryExtendedSummaryCollection>> StartCachedGetRepositoriesExtendedInfo(string knownETag)
        {
			var template = new UriTemplate("repositories/extendedInfos");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();
            var performanceLogger = Profiling.WebPerformanceLogger.Current;
            var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
                ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF",
                "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoriesExtendedInfo()");
            var ret = StartExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryExtendedSummaryCollection>(template.BindByName (Uri, nameValueCollection), "GET", knownETag);
            ret.ContinueWith(t => performanceLogger.EndMark(tag));
            return ret;
        }
		/// <summary>
		/// Reads deferred-delete statistics for one repository; the result type is a
		/// DeferredDeleteStatistics contract type.
		/// </summary>
		public Replay.Core.Contracts.DeferredDelete.DeferredDeleteStatistics GetRepositoryDeferredDeleteStatisticsById(string id)
		{
			var template = new UriTemplate("repositories/{id}/deferredDelete");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			// The encoded id fills the {id} segment of repositories/{id}/deferredDelete, while the
			// raw id goes to the in-memory parameter list.
			nameValueCollection.Add ("id", ParameterEncoder.Encode(id));
			var parameters = new System.Collections.Generic.List<object> ();
			parameters.Add (id);

			if (DoInMemoryCalls)
			{
			    var performanceLogger = Profiling.WebPerformanceLogger.Current;
				var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
				    ? System.Guid.NewGuid().ToString() : string.Empty;
			    performanceLogger.StartMark(tag, "WCF",
			        "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryDeferredDeleteStatisticsById()");
			    // Names the IRepositoryManagement interface even though the result type lives in
			    // the DeferredDelete contract namespace.
			    var ret = ExecuteInMemoryServiceCall<Replay.Core.Contracts.DeferredDelete.DeferredDeleteStatistics>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoryDeferredDeleteStatisticsById", parameters);
			    performanceLogger.EndMark(tag);
			    return ret;
			}
			var profiler = Profiling.WebPerformanceLogger.Current;
			var mark = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(profiler))
				? System.Guid.NewGuid().ToString() : string.Empty;
			profiler.StartMark(mark, "WCF",
			    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryDeferredDeleteStatisticsById()");
			var httpResult = ExecuteServiceCall<Replay.Core.Contracts.DeferredDelete.DeferredDeleteStatistics>(template.BindByName (Uri, nameValueCollection), "GET");
			profiler.EndMark(mark);
			return httpResult;
		}
		/// <summary>
		/// Async statistics lookup with the same transport choice and continuation-based mark
		/// closing as the other Start methods.
		/// </summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.DeferredDelete.DeferredDeleteStatistics> StartGetRepositoryDeferredDeleteStatisticsById(string id)
		{
			var template = new UriTemplate("repositories/{id}/deferredDelete");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			nameValueCollection.Add ("id", ParameterEncoder.Encode(id));
			var parameters = new System.Collections.Generic.List<object> ();
			parameters.Add (id);

			if (DoInMemoryCalls)
			{
				var performanceLogger = Profiling.WebPerformanceLogger.Current;
				var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
				    ? System.Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF",
				    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryDeferredDeleteStatisticsById()");
				var ret = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.DeferredDelete.DeferredDeleteStatistics>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoryDeferredDeleteStatisticsById", parameters);
				ret.ContinueWith(t => performanceLogger.EndMark(tag));
				return ret;
			}
			else
			{
				var performanceLogger = Profiling.WebPerformanceLogger.Current;
				var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
				    ? System.Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF",
				    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryDeferredDeleteStatisticsById()");
				var ret = StartExecuteServiceCall<Replay.Core.Contracts.DeferredDelete.DeferredDeleteStatistics>(template.BindByName (Uri, nameValueCollection), "GET");
				ret.ContinueWith(t => performanceLogger.EndMark(tag));
				return ret;
			}
		}
        /// <summary>
        /// ETag form of the statistics lookup; it always issues an HTTP GET and returns a
        /// CachedResponse.
        /// </summary>
        public CachedResponse<Replay.Core.Contracts.DeferredDelete.DeferredDeleteStatistics> CachedGetRepositoryDeferredDeleteStatisticsById(string id, string knownETag)
        {
			var template = new UriTemplate("repositories/{id}/deferredDelete");
			var nameValueCollection = new System.Collections.Specialized.NameValueCollection ();
			nameValueCollection.Add ("id", ParameterEncoder.Encode(id));
			var parameters = new System.Collections.Generic.List<object> ();
			parameters.Add (id);
            var performanceLogger = Profiling.WebPerformanceLogger.Current;
            var tag = (typeof(Profiling.WebPerformanceLoggerImplementation).IsInstanceOfType(performanceLogger))
                ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF",
                "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryDeferredDeleteStatisticsById()");
            // Passes knownETag with the bound URI, so the response reflects the caller's ETag.
            var ret = ExecuteServiceCall<Replay.Core.Contracts.DeferredDelete.DeferredDeleteStatistics>(template.BindByName (Uri, nameValueCollection), "GET", knownETag);
			performanceLogger.EndMark(tag);
            return ret;
        }
	}
}
