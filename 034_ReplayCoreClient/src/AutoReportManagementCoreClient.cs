/*
 * Client-side proxy for the auto-report management service. Each public operation either
 * dispatches to an in-memory service implementation by contract and method name, or issues an HTTP
 * call against a URL built from the client's base address plus "autoReport/config/...".
 * DoInMemoryCalls, set once in the constructor, picks the route on every call except in the two
 * cached variants, which always go over HTTP. Every call is bracketed by a performance mark that
 * starts on WebPerformanceLogger.Current and ends when the call returns or, for the Start*
 * variants, when its task finishes. Each synchronous method and its Start* twin share the same
 * template, verb and contract method name.
 */
using System;
using System.Threading.Tasks;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.AutoReporting;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// <summary>
	/// All state comes from the base class (Uri, DoInMemoryCalls, IncludeTimestampIntoRequest).
	/// Each operation builds its template and parameter lists afresh per call, so calls share
	/// nothing but that inherited state.
	/// </summary>
	public class AutoReportManagementCoreClient : ClientBase, IAutoReportManagementCoreClient
	{
		internal AutoReportManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "autoReport/"))
		{
			// Read on every call by the non-cached methods to choose between the in-memory route
			// and the HTTP route.
			DoInMemoryCalls = doInMemoryCalls;
			// Stored on the inherited property; no method in this class reads it directly.
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		public void ResetConnection()
		{
			// Passes the inherited Uri, which is already scoped to "autoReport/", rather than the
			// address the constructor received.
			ResetConnection(Uri);
		}


		public AutoReportConfigurationCollection GetAutoReportConfigurations()
		{
			UriTemplate templateTyped = new UriTemplate("config/getAutoReportConfigurations");
			// Nothing is ever added to this collection, so the bound URL carries no query string.
			var queryParameters = new System.Collections.Specialized.NameValueCollection();

			// Holds the contract method's arguments in declaration order for the in-memory route;
			// this operation takes none, so the list stays empty.
			var methodParameters = new System.Collections.Generic.List<object>();
			// InMemory Service Call

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				// A new Guid per call gives each call its own mark key when the logger is
				// WebPerformanceLoggerImplementation. Any other logger type receives an empty tag
				// instead.
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				// The label names the contract method, not the HTTP route, so the in-memory and
				// HTTP branches report under the same name.
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.GetAutoReportConfigurations()");

				// Dispatches by the contract's full interface name and method name. Both strings
				// must match the service contract exactly, since nothing in this class checks
				// them.
				var returnValue = ExecuteInMemoryServiceCall<AutoReportConfigurationCollection>("Replay.Core.Contracts.AutoReporting.IAutoReportManagement", "GetAutoReportConfigurations", methodParameters);

				// Reached only when the call returns normally; if the call throws, the exception
				// propagates and this mark stays started.
				performanceLogger.EndMark(tag);
				return returnValue;
			}
			// Normal Service Call

			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.GetAutoReportConfigurations()");

				// BindByName appends the template path to Uri. The request goes out as a GET with
				// no body, and the deserialized collection is returned as is.
				var returnValue = ExecuteServiceCall<AutoReportConfigurationCollection>(templateTyped.BindByName(Uri, queryParameters), "GET");

				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}

		public Task<AutoReportConfigurationCollection> StartGetAutoReportConfigurations()
		{
			UriTemplate templateTyped = new UriTemplate("config/getAutoReportConfigurations");
			var queryParameters = new System.Collections.Specialized.NameValueCollection();

			var methodParameters = new System.Collections.Generic.List<object>();
			// InMemory Service Call

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.GetAutoReportConfigurations()");

				// Starts the in-memory call without waiting. The task handed back to the caller is
				// this one, not the continuation below.
				var returnValue = StartExecuteInMemoryServiceCall<AutoReportConfigurationCollection>("Replay.Core.Contracts.AutoReporting.IAutoReportManagement", "GetAutoReportConfigurations", methodParameters);
				// The continuation's own task is discarded. With no continuation options it runs
				// once the call finishes, whether it succeeded, faulted or was canceled. A caller
				// awaiting the returned task therefore does not wait for EndMark.
				returnValue.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return returnValue;
			}
			// Normal Service Call

			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.GetAutoReportConfigurations()");

				// Same URL and verb as the synchronous HTTP branch, but started without blocking.
				var returnValue = StartExecuteServiceCall<AutoReportConfigurationCollection>(templateTyped.BindByName(Uri, queryParameters), "GET");
				// Ends the mark whatever state the call's task finishes in.
				returnValue.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return returnValue;
			}
		}

		/// <summary>
		/// This method has no DoInMemoryCalls branch, so it always goes over HTTP, even when
		/// in-memory calls are switched on.
		/// </summary>
		public CachedResponse<AutoReportConfigurationCollection> CachedGetAutoReportConfigurations(string knownETag)
		{
			UriTemplate templateTyped = new UriTemplate("config/getAutoReportConfigurations");
			var queryParameters = new System.Collections.Specialized.NameValueCollection();

			// Normal Service Call


			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.GetAutoReportConfigurations()");

				// knownETag is passed to the call as an extra argument, and the result comes back
				// wrapped in a CachedResponse rather than as the bare collection.
				var returnValue = ExecuteServiceCall<AutoReportConfigurationCollection>(templateTyped.BindByName(Uri, queryParameters), "GET", knownETag);

				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}

		/// <summary>
		/// Like the synchronous cached variant, this always takes the HTTP route regardless of
		/// DoInMemoryCalls.
		/// </summary>
		public Task<CachedResponse<AutoReportConfigurationCollection>> StartCachedGetAutoReportConfigurations(string knownETag)
		{
			UriTemplate templateTyped = new UriTemplate("config/getAutoReportConfigurations");
			var queryParameters = new System.Collections.Specialized.NameValueCollection();

			var methodParameters = new System.Collections.Generic.List<object>();
			// Normal Service Call

			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.GetAutoReportConfigurations()");

				// The same ETag overload as the synchronous cached call, started without waiting.
				var returnValue = StartExecuteServiceCall<AutoReportConfigurationCollection>(templateTyped.BindByName(Uri, queryParameters), "GET", knownETag);
				// Fires on completion in any state; the returned task is the service call's own.
				returnValue.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return returnValue;
			}
		}

		/// <summary>
		/// Nothing is returned. On the HTTP route the configuration travels as the request body; in
		/// memory it is the sole argument.
		/// </summary>
		public void AddAutoReportConfiguration(AutoReportConfiguration autoReportConfiguration)
		{
			UriTemplate templateTyped = new UriTemplate("config/addAutoReportConfiguration");
			var queryParameters = new System.Collections.Specialized.NameValueCollection();

			var methodParameters = new System.Collections.Generic.List<object>();
			// The single entry matches the contract method's one parameter, in order.
			methodParameters.Add(autoReportConfiguration);
			// InMemory Service Call

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.AddAutoReportConfiguration()");

				// This non-generic overload reads no result back.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.AutoReporting.IAutoReportManagement", "AddAutoReportConfiguration", methodParameters);
				// Skipped if the in-memory call throws.
				performanceLogger.EndMark(tag);
			}
			// Normal Service Call

			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.AddAutoReportConfiguration()");

				// The type argument names the body type, and the configuration is sent with PUT to
				// config/addAutoReportConfiguration.
				ExecuteServiceCall<AutoReportConfiguration>(templateTyped.BindByName(Uri, queryParameters), autoReportConfiguration, "PUT");
				performanceLogger.EndMark(tag);
			}
		}

		public Task StartAddAutoReportConfiguration(AutoReportConfiguration autoReportConfiguration)
		{
			UriTemplate templateTyped = new UriTemplate("config/addAutoReportConfiguration");
			var queryParameters = new System.Collections.Specialized.NameValueCollection();

			var methodParameters = new System.Collections.Generic.List<object>();
			methodParameters.Add(autoReportConfiguration);
			// InMemory Service Call

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.AddAutoReportConfiguration()");

				// The returned task is the in-memory call itself, so a caller sees its faults
				// directly.
				var returnValue = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.AutoReporting.IAutoReportManagement", "AddAutoReportConfiguration", methodParameters);
				returnValue.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return returnValue;
			}
			// Normal Service Call

			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.AddAutoReportConfiguration()");

				// Sends the configuration as a PUT body without blocking; the task is returned
				// unchanged.
				var returnValue = StartExecuteServiceCall<AutoReportConfiguration>(templateTyped.BindByName(Uri, queryParameters), autoReportConfiguration, "PUT");
				returnValue.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return returnValue;
			}
		}

		/// <summary>
		/// Sends the schedule GuidCollection either as the PUT body or as the single in-memory
		/// argument.
		/// </summary>
		public void PauseAutoReport(GuidCollection schedules)
		{
			UriTemplate templateTyped = new UriTemplate("config/pauseAutoReport");
			var queryParameters = new System.Collections.Specialized.NameValueCollection();

			var methodParameters = new System.Collections.Generic.List<object>();
			// The collection is added as the single argument, as the contract method takes it.
			methodParameters.Add(schedules);
			// InMemory Service Call

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.PauseAutoReport()");

				// Dispatches to the contract method PauseAutoReport with the schedules list.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.AutoReporting.IAutoReportManagement", "PauseAutoReport", methodParameters);
				performanceLogger.EndMark(tag);
			}
			// Normal Service Call

			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.PauseAutoReport()");

				// The whole collection goes in one request, so pausing several schedules costs one
				// round trip.
				ExecuteServiceCall<GuidCollection>(templateTyped.BindByName(Uri, queryParameters), schedules, "PUT");
				performanceLogger.EndMark(tag);
			}
		}

		public Task StartPauseAutoReport(GuidCollection schedules)
		{
			UriTemplate templateTyped = new UriTemplate("config/pauseAutoReport");
			var queryParameters = new System.Collections.Specialized.NameValueCollection();

			var methodParameters = new System.Collections.Generic.List<object>();
			methodParameters.Add(schedules);
			// InMemory Service Call

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.PauseAutoReport()");

				// The returned task is the call's own; EndMark is attached separately below.
				var returnValue = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.AutoReporting.IAutoReportManagement", "PauseAutoReport", methodParameters);
				returnValue.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return returnValue;
			}
			// Normal Service Call

			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.PauseAutoReport()");

				// Non-blocking PUT to config/pauseAutoReport with the schedules as the body.
				var returnValue = StartExecuteServiceCall<GuidCollection>(templateTyped.BindByName(Uri, queryParameters), schedules, "PUT");
				returnValue.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return returnValue;
			}
		}

		/// <summary>
		/// Same shape as PauseAutoReport; only the template path and the contract method name
		/// differ.
		/// </summary>
		public void ResumeAutoReport(GuidCollection schedules)
		{
			UriTemplate templateTyped = new UriTemplate("config/resumeAutoReport");
			var queryParameters = new System.Collections.Specialized.NameValueCollection();

			var methodParameters = new System.Collections.Generic.List<object>();
			methodParameters.Add(schedules);
			// InMemory Service Call

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.ResumeAutoReport()");

				// The method name must match the contract's ResumeAutoReport exactly for in-memory
				// dispatch.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.AutoReporting.IAutoReportManagement", "ResumeAutoReport", methodParameters);
				performanceLogger.EndMark(tag);
			}
			// Normal Service Call

			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.ResumeAutoReport()");

				// One PUT carries every schedule in the collection.
				ExecuteServiceCall<GuidCollection>(templateTyped.BindByName(Uri, queryParameters), schedules, "PUT");
				performanceLogger.EndMark(tag);
			}
		}

		public Task StartResumeAutoReport(GuidCollection schedules)
		{
			UriTemplate templateTyped = new UriTemplate("config/resumeAutoReport");
			var queryParameters = new System.Collections.Specialized.NameValueCollection();

			var methodParameters = new System.Collections.Generic.List<object>();
			methodParameters.Add(schedules);
			// InMemory Service Call

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.ResumeAutoReport()");

				// The task is returned unchanged to the caller.
				var returnValue = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.AutoReporting.IAutoReportManagement", "ResumeAutoReport", methodParameters);
				returnValue.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return returnValue;
			}
			// Normal Service Call

			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.ResumeAutoReport()");

				// Non-blocking PUT to config/resumeAutoReport; the mark ends when this task
				// finishes.
				var returnValue = StartExecuteServiceCall<GuidCollection>(templateTyped.BindByName(Uri, queryParameters), schedules, "PUT");
				returnValue.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return returnValue;
			}
		}

		/// <summary>
		/// Like pause and resume, this sends a PUT, to config/deleteAutoReport; only the path and
		/// the method name differ.
		/// </summary>
		public void DeleteAutoReport(GuidCollection schedules)
		{
			UriTemplate templateTyped = new UriTemplate("config/deleteAutoReport");
			var queryParameters = new System.Collections.Specialized.NameValueCollection();

			var methodParameters = new System.Collections.Generic.List<object>();
			methodParameters.Add(schedules);
			// InMemory Service Call

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.DeleteAutoReport()");

				// Dispatches to the contract method DeleteAutoReport with the schedules as its
				// single argument.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.AutoReporting.IAutoReportManagement", "DeleteAutoReport", methodParameters);
				performanceLogger.EndMark(tag);
			}
			// Normal Service Call

			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.DeleteAutoReport()");

				// The verb is PUT, not DELETE, so the schedules travel in the body just as in
				// pause and resume.
				ExecuteServiceCall<GuidCollection>(templateTyped.BindByName(Uri, queryParameters), schedules, "PUT");
				performanceLogger.EndMark(tag);
			}
		}

		public Task StartDeleteAutoReport(GuidCollection schedules)
		{
			UriTemplate templateTyped = new UriTemplate("config/deleteAutoReport");
			var queryParameters = new System.Collections.Specialized.NameValueCollection();

			var methodParameters = new System.Collections.Generic.List<object>();
			methodParameters.Add(schedules);
			// InMemory Service Call

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.DeleteAutoReport()");

				// The in-memory task is returned as is; its faults reach the caller directly.
				var returnValue = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.AutoReporting.IAutoReportManagement", "DeleteAutoReport", methodParameters);
				returnValue.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return returnValue;
			}
			// Normal Service Call

			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.AutoReporting.IAutoReportManagement.DeleteAutoReport()");

				// Non-blocking PUT to config/deleteAutoReport. The continuation below ends the
				// mark, while the caller awaits only this task.
				var returnValue = StartExecuteServiceCall<GuidCollection>(templateTyped.BindByName(Uri, queryParameters), schedules, "PUT");
				returnValue.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return returnValue;
			}
		}
	}
}
