/*
 * Exposes the core service's Oracle management operations in up to four forms: a blocking call, a
 * Task-returning Start form, and, for reads, ETag-aware Cached and StartCached forms. Every
 * non-cached method checks DoInMemoryCalls. If it is set, the method hands the contract interface
 * name, the method name and a positional argument list to the base class's in-memory executor.
 * Otherwise it binds a UriTemplate under the oracle/ base address and sends an HTTP request with a
 * fixed verb. Cached reads have no such branch and always use HTTP with the caller's known ETag.
 * The current WebPerformanceLogger brackets every call with StartMark and EndMark, and the Start
 * forms close that mark in a task continuation.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Common.Contracts;
using StringCollection = Replay.Common.Contracts.CollectionDataContracts.StringCollection;
using Replay.Core.Contracts;
using Replay.Core.Contracts.Oracle.EnableArchiveLogMode;
using Replay.Core.Contracts.Oracle.IntegrityCheck;
using Replay.Core.Contracts.Oracle.LogTruncation;
using Replay.Core.Contracts.Oracle.Rman;
using Replay.Core.Contracts.Oracle.Rman.Backup;
using Replay.Core.Contracts.Oracle.Rman.Restore;
using Replay.Core.Contracts.Oracle.Remount;

namespace Replay.Core.Client
{
	/// <summary>
	/// Declares no fields of its own. The transport flag, the base Uri and the request helpers all
	/// come from ClientBase, so every method reads the same state, which the constructor sets once.
	/// Each operation repeats one fixed recipe: a template, an encoded NameValueCollection for
	/// HTTP, a raw argument list for in-memory calls, and a profiling mark around the call.
	/// </summary>
	public class OracleManagementCoreClient : ClientBase, IOracleManagementCoreClient
	{
		/// <summary>
		/// Internal, so instances are created only inside this assembly. The base address comes
		/// from System.Uri relative resolution of "oracle/". Its trailing slash makes later
		/// templates nest beneath it: a base path ending in core/ becomes core/oracle/. A base path
		/// ending in core without a slash instead has that last segment replaced, which leaves
		/// oracle/ in its place.
		/// </summary>
		internal OracleManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "oracle/"))
		{
			// Read on every call by each non-cached method, so a single instance always uses one
			// transport for them. The Cached and StartCached forms never consult it.
			this.DoInMemoryCalls = doInMemoryCalls;
			// Stored for the base class; no method in this class reads it.
			this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// Resets the connection for this client's own oracle/ address by passing this.Uri to the
		/// base overload. Callers therefore never need to know the resolved address.
		/// </summary>
		public void ResetConnection()
		{
			this.ResetConnection(this.Uri);
		}

		#region IOracleManagement
		#region GetAgentOracleLogTruncationSettings
		/// <summary>
		/// Reads one agent's log truncation settings. Each branch needs only one of the three
		/// request pieces, but all three are built first. The HTTP branch uses the bound URI and
		/// the in-memory branch uses args. The agentId is encoded for the URI but added to args
		/// unencoded, so the in-memory service sees the value exactly as the caller passed it.
		/// </summary>
		public AgentOracleLogTruncationSettings GetAgentOracleLogTruncationSettings(string agentId)
		{
			// BindByName fills placeholders by name, so {agentId} must match the key added to
			// parameters below. A template variable that has no matching value makes binding fail
			// rather than leaving the placeholder in the path.
			var template = new UriTemplate("agents/{agentId}/oracleLogTruncationSettings");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			// The list carries no parameter names, so its order alone ties each value to the
			// contract method's parameters. The in-memory executor receives only this list.
			var args = new List<Object>();
			args.Add(agentId);

			// Picks the transport for this one call. Both branches open and close a mark with the
			// same label, so timings stay comparable across modes.
			if (this.DoInMemoryCalls)
			{
				// Current is read on each call, not cached on the client, so a call picks up
				// whichever logger is current at that moment.
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				// A fresh GUID tag is made only when the logger is the full implementation; any
				// other logger gets an empty tag. EndMark is later called with this same tag, and
				// the tag is what pairs it with this StartMark.
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// The WCF category and the contract method label are identical in the in-memory
				// and HTTP branches, so the recorded mark does not show which transport served the
				// call.
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleLogTruncationSettings()");
				// The executor finds its target from the contract interface's full name plus the
				// method name, so both strings must match the contract exactly. Renaming the
				// contract method without updating these literals breaks only the in-memory mode,
				// because the HTTP branch addresses the route instead.
				AgentOracleLogTruncationSettings returnValue = this.ExecuteInMemoryServiceCall<AgentOracleLogTruncationSettings>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetAgentOracleLogTruncationSettings", args);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleLogTruncationSettings()");
				// BindByName joins the template to this.Uri, the oracle/ base. For an agentId that
				// encodes to abc, the path ends in oracle/agents/abc/oracleLogTruncationSettings
				// and is requested with GET, so the route and verb must match what the server
				// exposes.
				AgentOracleLogTruncationSettings returnValue = this.ExecuteServiceCall<AgentOracleLogTruncationSettings>(template.BindByName(this.Uri, parameters), "GET");
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Task form of GetAgentOracleLogTruncationSettings with the same routing in both modes.
		/// The mark opens before the request starts and closes in a continuation. The method
		/// returns the original task rather than the continuation, so an awaiting caller sees the
		/// call's own result or exception and does not wait for EndMark.
		/// </summary>
		public Task<AgentOracleLogTruncationSettings> StartGetAgentOracleLogTruncationSettings(string agentId)
		{
			var template = new UriTemplate("agents/{agentId}/oracleLogTruncationSettings");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleLogTruncationSettings()");
				Task<AgentOracleLogTruncationSettings> returnValue = this.StartExecuteInMemoryServiceCall<AgentOracleLogTruncationSettings>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetAgentOracleLogTruncationSettings", args);
				// ContinueWith without options runs after success, fault or cancellation alike, so
				// the mark closes however the call ends. The lambda captures the logger and tag
				// from this call, so concurrent calls close their own marks. The continuation task
				// itself is discarded.
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleLogTruncationSettings()");
				// Same URI and GET verb as the blocking form; only the helper differs, returning a
				// Task instead of waiting for the response.
				Task<AgentOracleLogTruncationSettings> returnValue = this.StartExecuteServiceCall<AgentOracleLogTruncationSettings>(template.BindByName(this.Uri, parameters), "GET");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		/// <summary>
		/// ETag-aware read of the same route. It has no DoInMemoryCalls branch, so it issues the
		/// HTTP GET even on a client created for in-memory calls. knownETag goes to the helper
		/// along with the bound URI, and the settings come back wrapped in CachedResponse rather
		/// than bare. It profiles under the plain getter's label, so cached and uncached reads
		/// share one name in the logger.
		/// </summary>
		public CachedResponse<AgentOracleLogTruncationSettings> CachedGetAgentOracleLogTruncationSettings(string agentId, string knownETag)
		{
			var template = new UriTemplate("agents/{agentId}/oracleLogTruncationSettings");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleLogTruncationSettings()");
				// var stands for CachedResponse of the settings type here, the type this
				// three-argument overload returns and the method declares.
				var returnValue = this.ExecuteServiceCall<AgentOracleLogTruncationSettings>(template.BindByName(this.Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Asynchronous ETag read. Like the blocking Cached form it always uses HTTP, and like the
		/// other Start forms it returns the request task itself while EndMark runs in a
		/// continuation after completion.
		/// </summary>
		public Task<CachedResponse<AgentOracleLogTruncationSettings>> StartCachedGetAgentOracleLogTruncationSettings(string agentId, string knownETag)
		{
			var template = new UriTemplate("agents/{agentId}/oracleLogTruncationSettings");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
			string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleLogTruncationSettings()");
			// The helper's task already carries the CachedResponse wrapper, so callers unwrap
			// nothing extra beyond awaiting it.
			Task<CachedResponse<AgentOracleLogTruncationSettings>> returnValue = this.StartExecuteServiceCall<AgentOracleLogTruncationSettings>(template.BindByName(this.Uri, parameters), "GET", knownETag);
			returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
			return returnValue;
		}
		#endregion

		#region SetAgentOracleLogTruncationSettings
		/// <summary>
		/// Writes one agent's log truncation settings and returns nothing. In memory, agentId and
		/// settings travel as two positional values. Over HTTP, agentId is bound into the same
		/// route the getter reads and settings goes with a PUT, so reading and writing share one
		/// address and differ only in verb.
		/// </summary>
		public void SetAgentOracleLogTruncationSettings(string agentId, AgentOracleLogTruncationSettings settings)
		{
			var template = new UriTemplate("agents/{agentId}/oracleLogTruncationSettings");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			// agentId first and settings second, matching this method's signature; the unnamed
			// list depends on that order.
			var args = new List<Object>();
			args.Add(agentId);
			args.Add(settings);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SetAgentOracleLogTruncationSettings()");
				// The non-generic in-memory overload is used because the contract method returns
				// nothing to hand back.
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "SetAgentOracleLogTruncationSettings", args);
				performanceLogger.EndMark(tag);
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SetAgentOracleLogTruncationSettings()");
				// The type argument names the settings type and settings itself is passed with the
				// PUT. Any value the helper produces is discarded, so this method reports an
				// outcome only through what the helper throws.
				this.ExecuteServiceCall<AgentOracleLogTruncationSettings>(template.BindByName(this.Uri, parameters), settings, "PUT");
				performanceLogger.EndMark(tag);
			}
		}
		/// <summary>
		/// Asynchronous form of SetAgentOracleLogTruncationSettings. The returned Task completes
		/// when the PUT or in-memory call does, and a continuation closes the profiling mark as in
		/// the other Start methods.
		/// </summary>
		public Task StartSetAgentOracleLogTruncationSettings(string agentId, AgentOracleLogTruncationSettings settings)
		{
			var template = new UriTemplate("agents/{agentId}/oracleLogTruncationSettings");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);
			args.Add(settings);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SetAgentOracleLogTruncationSettings()");
				Task returnValue = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "SetAgentOracleLogTruncationSettings", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SetAgentOracleLogTruncationSettings()");
				// The helper's task is held as a plain Task, so any result it might carry is not
				// exposed to the caller of this method.
				Task returnValue = this.StartExecuteServiceCall<AgentOracleLogTruncationSettings>(template.BindByName(this.Uri, parameters), settings, "PUT");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		#endregion
		#region GetAgentOracleIntegrityCheckSettings
		/// <summary>
		/// Reads one agent's integrity check settings from
		/// agents/{agentId}/oracleIntegrityCheckSettings. Apart from the route segment and the
		/// result type, it follows the same steps as the log truncation getter in both modes.
		/// </summary>
		public AgentOracleIntegrityCheckSettings GetAgentOracleIntegrityCheckSettings(string agentId)
		{
			// Same agents/{agentId} prefix as the truncation settings, with a different last
			// segment, so only that segment distinguishes the two resources on the server.
			var template = new UriTemplate("agents/{agentId}/oracleIntegrityCheckSettings");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleIntegrityCheckSettings()");
				// The method name literal must equal the contract name exactly; a mismatch here
				// would go unnoticed by the compiler because it is only a string.
				AgentOracleIntegrityCheckSettings returnValue = this.ExecuteInMemoryServiceCall<AgentOracleIntegrityCheckSettings>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetAgentOracleIntegrityCheckSettings", args);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleIntegrityCheckSettings()");
				// GET on the bound route, with the helper's type argument deciding how the
				// response is read into AgentOracleIntegrityCheckSettings.
				AgentOracleIntegrityCheckSettings returnValue = this.ExecuteServiceCall<AgentOracleIntegrityCheckSettings>(template.BindByName(this.Uri, parameters), "GET");
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Task form of GetAgentOracleIntegrityCheckSettings. It picks its transport and profiling
		/// label exactly as the blocking form does.
		/// </summary>
		public Task<AgentOracleIntegrityCheckSettings> StartGetAgentOracleIntegrityCheckSettings(string agentId)
		{
			var template = new UriTemplate("agents/{agentId}/oracleIntegrityCheckSettings");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleIntegrityCheckSettings()");
				Task<AgentOracleIntegrityCheckSettings> returnValue = this.StartExecuteInMemoryServiceCall<AgentOracleIntegrityCheckSettings>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetAgentOracleIntegrityCheckSettings", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleIntegrityCheckSettings()");
				// Profiling closes in the continuation attached below, after the returned task has
				// finished in any state.
				Task<AgentOracleIntegrityCheckSettings> returnValue = this.StartExecuteServiceCall<AgentOracleIntegrityCheckSettings>(template.BindByName(this.Uri, parameters), "GET");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		/// <summary>
		/// Conditional read of the integrity check settings. It always goes over HTTP with
		/// knownETag, regardless of DoInMemoryCalls, and returns the helper's CachedResponse
		/// unchanged.
		/// </summary>
		public CachedResponse<AgentOracleIntegrityCheckSettings> CachedGetAgentOracleIntegrityCheckSettings(string agentId, string knownETag)
		{
			var template = new UriTemplate("agents/{agentId}/oracleIntegrityCheckSettings");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleIntegrityCheckSettings()");
				var returnValue = this.ExecuteServiceCall<AgentOracleIntegrityCheckSettings>(template.BindByName(this.Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Asynchronous conditional read on the same route. The request task is returned directly,
		/// and its continuation closes the mark.
		/// </summary>
		public Task<CachedResponse<AgentOracleIntegrityCheckSettings>> StartCachedGetAgentOracleIntegrityCheckSettings(string agentId, string knownETag)
		{
			var template = new UriTemplate("agents/{agentId}/oracleIntegrityCheckSettings");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
			string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleIntegrityCheckSettings()");
			Task<CachedResponse<AgentOracleIntegrityCheckSettings>> returnValue = this.StartExecuteServiceCall<AgentOracleIntegrityCheckSettings>(template.BindByName(this.Uri, parameters), "GET", knownETag);
			returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
			return returnValue;
		}
		#endregion

		#region SetAgentOracleIntegrityCheckSettings
		/// <summary>
		/// Writes one agent's integrity check settings with a PUT to the same route the matching
		/// getter reads. In memory, agentId and settings are passed in signature order. Nothing is
		/// returned.
		/// </summary>
		public void SetAgentOracleIntegrityCheckSettings(string agentId, AgentOracleIntegrityCheckSettings settings)
		{
			var template = new UriTemplate("agents/{agentId}/oracleIntegrityCheckSettings");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);
			args.Add(settings);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SetAgentOracleIntegrityCheckSettings()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "SetAgentOracleIntegrityCheckSettings", args);
				performanceLogger.EndMark(tag);
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SetAgentOracleIntegrityCheckSettings()");
				// Settings type as the type argument and settings as the payload; the helper's
				// return value, if any, is dropped.
				this.ExecuteServiceCall<AgentOracleIntegrityCheckSettings>(template.BindByName(this.Uri, parameters), settings, "PUT");
				performanceLogger.EndMark(tag);
			}
		}
		/// <summary>
		/// Task form of SetAgentOracleIntegrityCheckSettings. Completion of the returned Task marks
		/// completion of the PUT or in-memory call.
		/// </summary>
		public Task StartSetAgentOracleIntegrityCheckSettings(string agentId, AgentOracleIntegrityCheckSettings settings)
		{
			var template = new UriTemplate("agents/{agentId}/oracleIntegrityCheckSettings");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);
			args.Add(settings);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SetAgentOracleIntegrityCheckSettings()");
				Task returnValue = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "SetAgentOracleIntegrityCheckSettings", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SetAgentOracleIntegrityCheckSettings()");
				Task returnValue = this.StartExecuteServiceCall<AgentOracleIntegrityCheckSettings>(template.BindByName(this.Uri, parameters), settings, "PUT");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		#endregion
		#region StartDatabaseVerify
		/// <summary>
		/// Submits an integrity check request and returns the Guid the service hands back. The
		/// route has no placeholders, so parameters stays empty and binding only appends
		/// oracleDatabaseVerify to the base. Over HTTP the request object is sent with a PUT. The
		/// helper's first type argument matches the Guid result and the second the request type.
		/// </summary>
		public Guid StartDatabaseVerify(OracleIntegrityCheckJobRequest request)
		{
			var template = new UriTemplate("oracleDatabaseVerify");

			// Empty but still passed: BindByName takes the collection even when the template has
			// no variables to fill.
			var parameters = new NameValueCollection();

			var args = new List<Object>();
			// The request object is the only in-memory argument, passed as is.
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.StartDatabaseVerify()");
				Guid returnValue = this.ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Oracle.IOracleManagement", "StartDatabaseVerify", args);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.StartDatabaseVerify()");
				Guid returnValue = this.ExecuteServiceCall<Guid, OracleIntegrityCheckJobRequest>(template.BindByName(this.Uri, parameters), request, "PUT");
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Task form of StartDatabaseVerify. The Guid becomes available when the returned task
		/// completes, and the call is profiled under the same StartDatabaseVerify label as the
		/// blocking form, so the two cannot be told apart in the logger.
		/// </summary>
		public Task<Guid> StartStartDatabaseVerify(OracleIntegrityCheckJobRequest request)
		{
			var template = new UriTemplate("oracleDatabaseVerify");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.StartDatabaseVerify()");
				Task<Guid> returnValue = this.StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Oracle.IOracleManagement", "StartDatabaseVerify", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.StartDatabaseVerify()");
				// Same PUT and result type as the blocking form; the Task carries the Guid to the
				// caller.
				Task<Guid> returnValue = this.StartExecuteServiceCall<Guid, OracleIntegrityCheckJobRequest>(template.BindByName(this.Uri, parameters), request, "PUT");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		#endregion
		#region GetOracleIntegrityCheckQueueContents
		/// <summary>
		/// Reads the integrity check queue entries. It takes no arguments, so args stays empty for
		/// the in-memory call and oracleIntegrityCheckEntries has nothing to bind. Unlike the
		/// settings calls, the route has no agent segment.
		/// </summary>
		public OracleIntegrityCheckQueueEntryInfoCollection GetOracleIntegrityCheckQueueContents()
		{
			var template = new UriTemplate("oracleIntegrityCheckEntries");

			var parameters = new NameValueCollection();

			// An empty list, not null: the in-memory executor still receives a list, one whose
			// count is zero.
			var args = new List<Object>();

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleIntegrityCheckQueueContents()");
				OracleIntegrityCheckQueueEntryInfoCollection returnValue = this.ExecuteInMemoryServiceCall<OracleIntegrityCheckQueueEntryInfoCollection>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetOracleIntegrityCheckQueueContents", args);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleIntegrityCheckQueueContents()");
				// Plain GET whose response is read as
				// OracleIntegrityCheckQueueEntryInfoCollection.
				OracleIntegrityCheckQueueEntryInfoCollection returnValue = this.ExecuteServiceCall<OracleIntegrityCheckQueueEntryInfoCollection>(template.BindByName(this.Uri, parameters), "GET");
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Task form of GetOracleIntegrityCheckQueueContents with identical routing and labelling.
		/// </summary>
		public Task<OracleIntegrityCheckQueueEntryInfoCollection> StartGetOracleIntegrityCheckQueueContents()
		{
			var template = new UriTemplate("oracleIntegrityCheckEntries");

			var parameters = new NameValueCollection();

			var args = new List<Object>();

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleIntegrityCheckQueueContents()");
				Task<OracleIntegrityCheckQueueEntryInfoCollection> returnValue = this.StartExecuteInMemoryServiceCall<OracleIntegrityCheckQueueEntryInfoCollection>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetOracleIntegrityCheckQueueContents", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleIntegrityCheckQueueContents()");
				Task<OracleIntegrityCheckQueueEntryInfoCollection> returnValue = this.StartExecuteServiceCall<OracleIntegrityCheckQueueEntryInfoCollection>(template.BindByName(this.Uri, parameters), "GET");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		/// <summary>
		/// Conditional read of the queue contents. knownETag is the only argument, and the call
		/// always goes over HTTP.
		/// </summary>
		public CachedResponse<OracleIntegrityCheckQueueEntryInfoCollection> CachedGetOracleIntegrityCheckQueueContents(string knownETag)
		{
			var template = new UriTemplate("oracleIntegrityCheckEntries");

			var parameters = new NameValueCollection();

			var args = new List<Object>();

			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleIntegrityCheckQueueContents()");
				// Returns the helper's CachedResponse unchanged; how a matching ETag is reflected
				// in it is decided by the helper.
				var returnValue = this.ExecuteServiceCall<OracleIntegrityCheckQueueEntryInfoCollection>(template.BindByName(this.Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Asynchronous conditional read of the queue contents. The request task is returned
		/// directly, and EndMark follows in a continuation.
		/// </summary>
		public Task<CachedResponse<OracleIntegrityCheckQueueEntryInfoCollection>> StartCachedGetOracleIntegrityCheckQueueContents(string knownETag)
		{
			var template = new UriTemplate("oracleIntegrityCheckEntries");

			var parameters = new NameValueCollection();

			var args = new List<Object>();

			Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
			string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleIntegrityCheckQueueContents()");
			Task<CachedResponse<OracleIntegrityCheckQueueEntryInfoCollection>> returnValue = this.StartExecuteServiceCall<OracleIntegrityCheckQueueEntryInfoCollection>(template.BindByName(this.Uri, parameters), "GET", knownETag);
			returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
			return returnValue;
		}
		#endregion
		#region GetOracleIntegrityCheckQueueConfiguration
		/// <summary>
		/// Reads the queue service configuration from oracleIntegrityCheckConfig with GET. It has
		/// no arguments and is not tied to an agent.
		/// </summary>
		public OracleIntegrityCheckQueueServiceConfiguration GetOracleIntegrityCheckQueueConfiguration()
		{
			// Read route only; the matching setter posts to a differently named route, so changing
			// this template does not move the write.
			var template = new UriTemplate("oracleIntegrityCheckConfig");

			var parameters = new NameValueCollection();

			var args = new List<Object>();

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleIntegrityCheckQueueConfiguration()");
				OracleIntegrityCheckQueueServiceConfiguration returnValue = this.ExecuteInMemoryServiceCall<OracleIntegrityCheckQueueServiceConfiguration>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetOracleIntegrityCheckQueueConfiguration", args);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleIntegrityCheckQueueConfiguration()");
				OracleIntegrityCheckQueueServiceConfiguration returnValue = this.ExecuteServiceCall<OracleIntegrityCheckQueueServiceConfiguration>(template.BindByName(this.Uri, parameters), "GET");
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Task form of GetOracleIntegrityCheckQueueConfiguration, with the same routing and label.
		/// </summary>
		public Task<OracleIntegrityCheckQueueServiceConfiguration> StartGetOracleIntegrityCheckQueueConfiguration()
		{
			var template = new UriTemplate("oracleIntegrityCheckConfig");

			var parameters = new NameValueCollection();

			var args = new List<Object>();

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleIntegrityCheckQueueConfiguration()");
				Task<OracleIntegrityCheckQueueServiceConfiguration> returnValue = this.StartExecuteInMemoryServiceCall<OracleIntegrityCheckQueueServiceConfiguration>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetOracleIntegrityCheckQueueConfiguration", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleIntegrityCheckQueueConfiguration()");
				Task<OracleIntegrityCheckQueueServiceConfiguration> returnValue = this.StartExecuteServiceCall<OracleIntegrityCheckQueueServiceConfiguration>(template.BindByName(this.Uri, parameters), "GET");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		/// <summary>
		/// Conditional configuration read. It always uses HTTP with knownETag and returns the
		/// wrapped configuration.
		/// </summary>
		public CachedResponse<OracleIntegrityCheckQueueServiceConfiguration> CachedGetOracleIntegrityCheckQueueConfiguration(string knownETag)
		{
			var template = new UriTemplate("oracleIntegrityCheckConfig");

			var parameters = new NameValueCollection();

			var args = new List<Object>();

			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleIntegrityCheckQueueConfiguration()");
				var returnValue = this.ExecuteServiceCall<OracleIntegrityCheckQueueServiceConfiguration>(template.BindByName(this.Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Asynchronous conditional configuration read. The request task is returned, and a
		/// continuation closes the mark.
		/// </summary>
		public Task<CachedResponse<OracleIntegrityCheckQueueServiceConfiguration>> StartCachedGetOracleIntegrityCheckQueueConfiguration(string knownETag)
		{
			var template = new UriTemplate("oracleIntegrityCheckConfig");

			var parameters = new NameValueCollection();

			var args = new List<Object>();

			Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
			string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleIntegrityCheckQueueConfiguration()");
			Task<CachedResponse<OracleIntegrityCheckQueueServiceConfiguration>> returnValue = this.StartExecuteServiceCall<OracleIntegrityCheckQueueServiceConfiguration>(template.BindByName(this.Uri, parameters), "GET", knownETag);
			returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
			return returnValue;
		}
		#endregion

		#region SetOracleIntegrityCheckQueueConfiguration
		/// <summary>
		/// Writes the queue service configuration. Unlike the per-agent settings setters it sends
		/// the config with a POST, not a PUT. It also targets checksumcheckconfig rather than the
		/// oracleIntegrityCheckConfig route the getters read, so a read and a write here reach two
		/// different server routes.
		/// </summary>
		public void SetOracleIntegrityCheckQueueConfiguration(OracleIntegrityCheckQueueServiceConfiguration config)
		{
			// Write route, distinct from the getters' route; server routing must answer both
			// names.
			var template = new UriTemplate("checksumcheckconfig");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(config);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SetOracleIntegrityCheckQueueConfiguration()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "SetOracleIntegrityCheckQueueConfiguration", args);
				performanceLogger.EndMark(tag);
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SetOracleIntegrityCheckQueueConfiguration()");
				// The configuration type is the type argument and config the payload, sent with
				// POST; nothing is returned to the caller.
				this.ExecuteServiceCall<OracleIntegrityCheckQueueServiceConfiguration>(template.BindByName(this.Uri, parameters), config, "POST");
				performanceLogger.EndMark(tag);
			}
		}
		/// <summary>
		/// Task form of SetOracleIntegrityCheckQueueConfiguration. It uses the same POST to
		/// checksumcheckconfig and returns a Task with no result.
		/// </summary>
		public Task StartSetOracleIntegrityCheckQueueConfiguration(OracleIntegrityCheckQueueServiceConfiguration config)
		{
			var template = new UriTemplate("checksumcheckconfig");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(config);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SetOracleIntegrityCheckQueueConfiguration()");
				Task returnValue = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "SetOracleIntegrityCheckQueueConfiguration", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SetOracleIntegrityCheckQueueConfiguration()");
				Task returnValue = this.StartExecuteServiceCall<OracleIntegrityCheckQueueServiceConfiguration>(template.BindByName(this.Uri, parameters), config, "POST");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		#endregion

		/// <summary>
		/// Lists TNS names for one Oracle home on one agent. The result type is the contract
		/// StringCollection from the alias at the top of the file. The alias wins over
		/// System.Collections.Specialized.StringCollection, which the NameValueCollection import
		/// also brings into scope.
		/// </summary>
		public StringCollection GetOracleTnsNames(string agentId, string oracleHomeName)
		{
			// Two path placeholders, each filled by name. For values that encode to a and h, the
			// path ends in oracle/tnsnames/a/h.
			var template = new UriTemplate("tnsnames/{agentId}/{oracleHomeName}");

			var parameters = new NameValueCollection();
			// Each value is encoded on its own before binding, so characters in either one cannot
			// spill into the neighbouring path segment once encoded.
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("oracleHomeName", ParameterEncoder.Encode(oracleHomeName));

			var args = new List<Object>();
			// agentId then oracleHomeName, the same order as the signature; swapping these lines
			// would swap the values seen by the in-memory service without any compile error, since
			// both are strings.
			args.Add(agentId);
			args.Add(oracleHomeName);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleTnsNames()");
				StringCollection returnValue = this.ExecuteInMemoryServiceCall<StringCollection>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetOracleTnsNames", args);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleTnsNames()");
				// Plain GET, with the response read as the contract StringCollection.
				StringCollection returnValue = this.ExecuteServiceCall<StringCollection>(template.BindByName(this.Uri, parameters), "GET");
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Task form of GetOracleTnsNames. Both values are encoded for the URI and passed raw, in
		/// signature order, for the in-memory path.
		/// </summary>
		public Task<StringCollection> StartGetOracleTnsNames(string agentId, string oracleHomeName)
		{
			var template = new UriTemplate("tnsnames/{agentId}/{oracleHomeName}");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("oracleHomeName", ParameterEncoder.Encode(oracleHomeName));

			var args = new List<Object>();
			args.Add(agentId);
			args.Add(oracleHomeName);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleTnsNames()");
				Task<StringCollection> returnValue = this.StartExecuteInMemoryServiceCall<StringCollection>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetOracleTnsNames", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleTnsNames()");
				Task<StringCollection> returnValue = this.StartExecuteServiceCall<StringCollection>(template.BindByName(this.Uri, parameters), "GET");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		/// <summary>
		/// Conditional read of the TNS names. It binds both placeholders as the other forms do,
		/// always uses HTTP, and passes knownETag to the helper.
		/// </summary>
		public CachedResponse<StringCollection> CachedGetOracleTnsNames(string agentId, string oracleHomeName, string knownETag)
		{
			var template = new UriTemplate("tnsnames/{agentId}/{oracleHomeName}");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("oracleHomeName", ParameterEncoder.Encode(oracleHomeName));

			var args = new List<Object>();
			args.Add(agentId);
			args.Add(oracleHomeName);

			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleTnsNames()");
				var returnValue = this.ExecuteServiceCall<StringCollection>(template.BindByName(this.Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Asynchronous conditional read of the TNS names. It returns the request task, and the
		/// mark closes in a continuation.
		/// </summary>
		public Task<CachedResponse<StringCollection>> StartCachedGetOracleTnsNames(string agentId, string oracleHomeName, string knownETag)
		{
			var template = new UriTemplate("tnsnames/{agentId}/{oracleHomeName}");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			parameters.Add("oracleHomeName", ParameterEncoder.Encode(oracleHomeName));

			var args = new List<Object>();
			args.Add(agentId);
			args.Add(oracleHomeName);

			Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
			string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetOracleTnsNames()");
			Task<CachedResponse<StringCollection>> returnValue = this.StartExecuteServiceCall<StringCollection>(template.BindByName(this.Uri, parameters), "GET", knownETag);
			returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
			return returnValue;
		}

		#region VerifyOracleInstanceCredentials
		/// <summary>
		/// Asks the service whether the supplied credentials are accepted for the agent and returns
		/// its bool answer. Over HTTP the credentials object is sent with a POST to
		/// verifycredentials/{agentId}. The type name Common.Contracts.Metadata.Oracle is resolved
		/// from the enclosing namespaces, as no using directive imports it.
		/// </summary>
		public bool VerifyOracleInstanceCredentials(string agentId, Common.Contracts.Metadata.Oracle.InstanceCredentials credentials)
		{
			var template = new UriTemplate("verifycredentials/{agentId}");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);
			// Credentials go into the in-memory list as the same object the caller passed, after
			// agentId.
			args.Add(credentials);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.VerifyOracleInstanceCredentials()");
				bool returnValue = this.ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Oracle.IOracleManagement", "VerifyOracleInstanceCredentials", args);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.VerifyOracleInstanceCredentials()");
				// The type arguments are bool for the result and the credentials type for the
				// payload; the POST carries the credentials.
				bool returnValue = this.ExecuteServiceCall<bool, Common.Contracts.Metadata.Oracle.InstanceCredentials>(template.BindByName(this.Uri, parameters), credentials, "POST");
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Task form of VerifyOracleInstanceCredentials. The bool answer is available when the
		/// returned task completes.
		/// </summary>
		public Task<bool> StartVerifyOracleInstanceCredentials(string agentId, Common.Contracts.Metadata.Oracle.InstanceCredentials credentials)
		{
			var template = new UriTemplate("verifycredentials/{agentId}");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);
			args.Add(credentials);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.VerifyOracleInstanceCredentials()");
				Task<bool> returnValue = this.StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Oracle.IOracleManagement", "VerifyOracleInstanceCredentials", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.VerifyOracleInstanceCredentials()");
				Task<bool> returnValue = this.StartExecuteServiceCall<bool, Common.Contracts.Metadata.Oracle.InstanceCredentials>(template.BindByName(this.Uri, parameters), credentials, "POST");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		#endregion
		#region TruncateLogs
		/// <summary>
		/// Submits a log truncation request and returns the Guid from the service. Over HTTP it is
		/// a POST to truncate, with the request object as the payload. The route has no
		/// placeholders, so parameters stays empty.
		/// </summary>
		public Guid TruncateLogs(OracleLogTruncationJobRequest request)
		{
			var template = new UriTemplate("truncate");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.TruncateLogs()");
				Guid returnValue = this.ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Oracle.IOracleManagement", "TruncateLogs", args);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.TruncateLogs()");
				// The result type comes first and the request type second, as in the other
				// Guid-returning submissions; the verb here is POST, where StartDatabaseVerify
				// uses PUT.
				Guid returnValue = this.ExecuteServiceCall<Guid, OracleLogTruncationJobRequest>(template.BindByName(this.Uri, parameters), request, "POST");
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Task form of TruncateLogs, with the same POST and route. Its Guid arrives through the
		/// returned task.
		/// </summary>
		public Task<Guid> StartTruncateLogs(OracleLogTruncationJobRequest request)
		{
			var template = new UriTemplate("truncate");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.TruncateLogs()");
				Task<Guid> returnValue = this.StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Oracle.IOracleManagement", "TruncateLogs", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.TruncateLogs()");
				Task<Guid> returnValue = this.StartExecuteServiceCall<Guid, OracleLogTruncationJobRequest>(template.BindByName(this.Uri, parameters), request, "POST");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		#endregion

		#region IncludeOracleVssWriter
		/// <summary>
		/// Only agentId is sent. Over HTTP this is a PUT with no payload, to a route whose first
		/// segment is the singular agent rather than the agents prefix used by the settings and
		/// metadata routes. Nothing is returned.
		/// </summary>
		public void IncludeOracleVssWriter(string agentId)
		{
			// Singular agent segment, as written; it differs from every agents/... template in
			// this client.
			var template = new UriTemplate("agent/{agentId}/includeOracleVssWriter");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.IncludeOracleVssWriter()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "IncludeOracleVssWriter", args);
				performanceLogger.EndMark(tag);
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.IncludeOracleVssWriter()");
				// Non-generic helper: no payload and no result type, only the bound URI and the
				// verb.
				this.ExecuteServiceCall(template.BindByName(this.Uri, parameters), "PUT");
				performanceLogger.EndMark(tag);
			}
		}
		/// <summary>
		/// Task form of IncludeOracleVssWriter. Completion of the returned Task means the PUT or
		/// in-memory call has finished.
		/// </summary>
		public Task StartIncludeOracleVssWriter(string agentId)
		{
			var template = new UriTemplate("agent/{agentId}/includeOracleVssWriter");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.IncludeOracleVssWriter()");
				Task returnValue = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "IncludeOracleVssWriter", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.IncludeOracleVssWriter()");
				Task returnValue = this.StartExecuteServiceCall(template.BindByName(this.Uri, parameters), "PUT");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		#endregion
		#region EnableArchiveLogMode
		/// <summary>
		/// Submits a request to enable archive log mode and returns the Guid from the service. Over
		/// HTTP it sends the request with a PUT to enableArchiveLogMode, a route without
		/// placeholders.
		/// </summary>
		public Guid EnableArchiveLogMode(EnableArchiveLogModeJobRequest request)
		{
			var template = new UriTemplate("enableArchiveLogMode");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.EnableArchiveLogMode()");
				Guid returnValue = this.ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Oracle.IOracleManagement", "EnableArchiveLogMode", args);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.EnableArchiveLogMode()");
				// Guid result, request payload, PUT verb; the shape is the same as
				// StartDatabaseVerify and RemountOracleDatabases.
				Guid returnValue = this.ExecuteServiceCall<Guid, EnableArchiveLogModeJobRequest>(template.BindByName(this.Uri, parameters), request, "PUT");
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Task form of EnableArchiveLogMode. The Guid arrives when the returned task completes.
		/// </summary>
		public Task<Guid> StartEnableArchiveLogMode(EnableArchiveLogModeJobRequest request)
		{
			var template = new UriTemplate("enableArchiveLogMode");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.EnableArchiveLogMode()");
				Task<Guid> returnValue = this.StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Oracle.IOracleManagement", "EnableArchiveLogMode", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.EnableArchiveLogMode()");
				Task<Guid> returnValue = this.StartExecuteServiceCall<Guid, EnableArchiveLogModeJobRequest>(template.BindByName(this.Uri, parameters), request, "PUT");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		#endregion

		#region SaveOracleInstanceCredentials
		/// <summary>
		/// Stores the credentials for the agent and returns nothing. Over HTTP the credentials
		/// object goes with a POST to saveOracleInstanceCredentials/{agentId}. This method does not
		/// call VerifyOracleInstanceCredentials itself, so any check before saving is left to the
		/// caller.
		/// </summary>
		public void SaveOracleInstanceCredentials(string agentId, Common.Contracts.Metadata.Oracle.InstanceCredentials credentials)
		{
			var template = new UriTemplate("saveOracleInstanceCredentials/{agentId}");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);
			// agentId first, credentials second, as in the signature and in
			// VerifyOracleInstanceCredentials.
			args.Add(credentials);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SaveOracleInstanceCredentials()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "SaveOracleInstanceCredentials", args);
				performanceLogger.EndMark(tag);
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SaveOracleInstanceCredentials()");
				// The credentials type is the type argument and the object is the payload; any
				// result is discarded.
				this.ExecuteServiceCall<Common.Contracts.Metadata.Oracle.InstanceCredentials>(template.BindByName(this.Uri, parameters), credentials, "POST");
				performanceLogger.EndMark(tag);
			}
		}
		/// <summary>
		/// Task form of SaveOracleInstanceCredentials, with the same POST and route.
		/// </summary>
		public Task StartSaveOracleInstanceCredentials(string agentId, Common.Contracts.Metadata.Oracle.InstanceCredentials credentials)
		{
			var template = new UriTemplate("saveOracleInstanceCredentials/{agentId}");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);
			args.Add(credentials);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SaveOracleInstanceCredentials()");
				Task returnValue = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "SaveOracleInstanceCredentials", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.SaveOracleInstanceCredentials()");
				Task returnValue = this.StartExecuteServiceCall<Common.Contracts.Metadata.Oracle.InstanceCredentials>(template.BindByName(this.Uri, parameters), credentials, "POST");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		#endregion

		#region GetAgentOracleMetadata
		/// <summary>
		/// Reads the Oracle metadata that the service holds for one agent, from
		/// agents/{agentId}/getAgentOracleMetadata with GET. The OracleMetadata type is named
		/// through the namespace-relative Common.Contracts path, like the credentials type.
		/// </summary>
		public Common.Contracts.Metadata.Oracle.OracleMetadata GetAgentOracleMetadata(string agentId)
		{
			var template = new UriTemplate("agents/{agentId}/getAgentOracleMetadata");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleMetadata()");
				Common.Contracts.Metadata.Oracle.OracleMetadata returnValue = this.ExecuteInMemoryServiceCall<Common.Contracts.Metadata.Oracle.OracleMetadata>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetAgentOracleMetadata", args);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleMetadata()");
				// Plain GET, with the response read as OracleMetadata.
				Common.Contracts.Metadata.Oracle.OracleMetadata returnValue = this.ExecuteServiceCall<Common.Contracts.Metadata.Oracle.OracleMetadata>(template.BindByName(this.Uri, parameters), "GET");
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Task form of GetAgentOracleMetadata, with the same routing and profiling label.
		/// </summary>
		public Task<Common.Contracts.Metadata.Oracle.OracleMetadata> StartGetAgentOracleMetadata(string agentId)
		{
			var template = new UriTemplate("agents/{agentId}/getAgentOracleMetadata");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleMetadata()");
				Task<Common.Contracts.Metadata.Oracle.OracleMetadata> returnValue = this.StartExecuteInMemoryServiceCall<Common.Contracts.Metadata.Oracle.OracleMetadata>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetAgentOracleMetadata", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleMetadata()");
				Task<Common.Contracts.Metadata.Oracle.OracleMetadata> returnValue = this.StartExecuteServiceCall<Common.Contracts.Metadata.Oracle.OracleMetadata>(template.BindByName(this.Uri, parameters), "GET");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		/// <summary>
		/// Conditional metadata read. It always uses HTTP, passing knownETag, and returns the
		/// metadata wrapped in CachedResponse.
		/// </summary>
		public CachedResponse<Common.Contracts.Metadata.Oracle.OracleMetadata> CachedGetAgentOracleMetadata(string agentId, string knownETag)
		{
			var template = new UriTemplate("agents/{agentId}/getAgentOracleMetadata");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleMetadata()");
				var returnValue = this.ExecuteServiceCall<Common.Contracts.Metadata.Oracle.OracleMetadata>(template.BindByName(this.Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Asynchronous conditional metadata read. It returns the request task, and a continuation
		/// closes the mark.
		/// </summary>
		public Task<CachedResponse<Common.Contracts.Metadata.Oracle.OracleMetadata>> StartCachedGetAgentOracleMetadata(string agentId, string knownETag)
		{
			var template = new UriTemplate("agents/{agentId}/getAgentOracleMetadata");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
			string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleMetadata()");
			Task<CachedResponse<Common.Contracts.Metadata.Oracle.OracleMetadata>> returnValue = this.StartExecuteServiceCall<Common.Contracts.Metadata.Oracle.OracleMetadata>(template.BindByName(this.Uri, parameters), "GET", knownETag);
			returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
			return returnValue;
		}
		#endregion
		#region GetAgentOracleMetadataExtended
		/// <summary>
		/// Reads the extended Oracle metadata for one agent from its own route,
		/// getAgentOracleMetadataExtended, so it is a separate request from GetAgentOracleMetadata,
		/// not a superset fetched by one call. It returns OracleMetadataExtended.
		/// </summary>
		public Common.Contracts.Metadata.Oracle.OracleMetadataExtended GetAgentOracleMetadataExtended(string agentId)
		{
			var template = new UriTemplate("agents/{agentId}/getAgentOracleMetadataExtended");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleMetadataExtended()");
				Common.Contracts.Metadata.Oracle.OracleMetadataExtended returnValue = this.ExecuteInMemoryServiceCall<Common.Contracts.Metadata.Oracle.OracleMetadataExtended>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetAgentOracleMetadataExtended", args);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleMetadataExtended()");
				// GET on the extended route, with the response read as OracleMetadataExtended.
				Common.Contracts.Metadata.Oracle.OracleMetadataExtended returnValue = this.ExecuteServiceCall<Common.Contracts.Metadata.Oracle.OracleMetadataExtended>(template.BindByName(this.Uri, parameters), "GET");
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Task form of GetAgentOracleMetadataExtended, with identical routing.
		/// </summary>
		public Task<Common.Contracts.Metadata.Oracle.OracleMetadataExtended> StartGetAgentOracleMetadataExtended(string agentId)
		{
			var template = new UriTemplate("agents/{agentId}/getAgentOracleMetadataExtended");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleMetadataExtended()");
				Task<Common.Contracts.Metadata.Oracle.OracleMetadataExtended> returnValue = this.StartExecuteInMemoryServiceCall<Common.Contracts.Metadata.Oracle.OracleMetadataExtended>("Replay.Core.Contracts.Oracle.IOracleManagement", "GetAgentOracleMetadataExtended", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleMetadataExtended()");
				Task<Common.Contracts.Metadata.Oracle.OracleMetadataExtended> returnValue = this.StartExecuteServiceCall<Common.Contracts.Metadata.Oracle.OracleMetadataExtended>(template.BindByName(this.Uri, parameters), "GET");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		/// <summary>
		/// Conditional read of the extended metadata. It always uses HTTP and passes knownETag to
		/// the helper.
		/// </summary>
		public CachedResponse<Common.Contracts.Metadata.Oracle.OracleMetadataExtended> CachedGetAgentOracleMetadataExtended(string agentId, string knownETag)
		{
			var template = new UriTemplate("agents/{agentId}/getAgentOracleMetadataExtended");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleMetadataExtended()");
				var returnValue = this.ExecuteServiceCall<Common.Contracts.Metadata.Oracle.OracleMetadataExtended>(template.BindByName(this.Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Asynchronous conditional read of the extended metadata. It returns the request task,
		/// with EndMark in a continuation.
		/// </summary>
		public Task<CachedResponse<Common.Contracts.Metadata.Oracle.OracleMetadataExtended>> StartCachedGetAgentOracleMetadataExtended(string agentId, string knownETag)
		{
			var template = new UriTemplate("agents/{agentId}/getAgentOracleMetadataExtended");

			var parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var args = new List<Object>();
			args.Add(agentId);

			Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
			string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.GetAgentOracleMetadataExtended()");
			Task<CachedResponse<Common.Contracts.Metadata.Oracle.OracleMetadataExtended>> returnValue = this.StartExecuteServiceCall<Common.Contracts.Metadata.Oracle.OracleMetadataExtended>(template.BindByName(this.Uri, parameters), "GET", knownETag);
			returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
			return returnValue;
		}
		#endregion

		#region RemountOracleDatabases
		/// <summary>
		/// Submits a remount request and returns the Guid from the service. Over HTTP the request
		/// object goes with a PUT to remountOracleDatabases, a route with no placeholders.
		/// </summary>
		public Guid RemountOracleDatabases(OracleRemountJobRequest request)
		{
			var template = new UriTemplate("remountOracleDatabases");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.RemountOracleDatabases()");
				Guid returnValue = this.ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Oracle.IOracleManagement", "RemountOracleDatabases", args);
				performanceLogger.EndMark(tag);
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.RemountOracleDatabases()");
				// Guid result and request payload, as in the other PUT submissions that return a
				// Guid.
				Guid returnValue = this.ExecuteServiceCall<Guid, OracleRemountJobRequest>(template.BindByName(this.Uri, parameters), request, "PUT");
				performanceLogger.EndMark(tag);
				return returnValue;
			}
		}
		/// <summary>
		/// Task form of RemountOracleDatabases. The Guid is delivered through the returned task.
		/// </summary>
		public Task<Guid> StartRemountOracleDatabases(OracleRemountJobRequest request)
		{
			var template = new UriTemplate("remountOracleDatabases");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.RemountOracleDatabases()");
				Task<Guid> returnValue = this.StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Oracle.IOracleManagement", "RemountOracleDatabases", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.RemountOracleDatabases()");
				Task<Guid> returnValue = this.StartExecuteServiceCall<Guid, OracleRemountJobRequest>(template.BindByName(this.Uri, parameters), request, "PUT");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		#endregion
		#region BackupDatabase
		/// <summary>
		/// Sends a database backup request with a PUT to backupDatabase. Unlike the remount and
		/// truncation submissions it returns nothing, so callers get no identifier back from this
		/// client for the work requested.
		/// </summary>
		public void BackupDatabase(OracleDatabaseBackupRequest request)
		{
			var template = new UriTemplate("backupDatabase");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.BackupDatabase()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "BackupDatabase", args);
				performanceLogger.EndMark(tag);
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.BackupDatabase()");
				// Only the request type is given as a type argument; there is no result type, and
				// any helper return value is discarded.
				this.ExecuteServiceCall<OracleDatabaseBackupRequest>(template.BindByName(this.Uri, parameters), request, "PUT");
				performanceLogger.EndMark(tag);
			}
		}
		/// <summary>
		/// Task form of BackupDatabase. The returned Task completes when the PUT or in-memory call
		/// completes and carries no value.
		/// </summary>
		public Task StartBackupDatabase(OracleDatabaseBackupRequest request)
		{
			var template = new UriTemplate("backupDatabase");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.BackupDatabase()");
				Task returnValue = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "BackupDatabase", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.BackupDatabase()");
				Task returnValue = this.StartExecuteServiceCall<OracleDatabaseBackupRequest>(template.BindByName(this.Uri, parameters), request, "PUT");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		#endregion
		#region ExportOracleRmanBackups
		/// <summary>
		/// Sends an RMAN backup export request with a PUT to exportOracleRmanBackups and returns
		/// nothing. Both modes pass the request object unchanged.
		/// </summary>
		public void ExportOracleRmanBackups(OracleRmanBackupExportJobRequest request)
		{
			var template = new UriTemplate("exportOracleRmanBackups");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.ExportOracleRmanBackups()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "ExportOracleRmanBackups", args);
				performanceLogger.EndMark(tag);
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.ExportOracleRmanBackups()");
				// Request payload only; there is no result type for this call.
				this.ExecuteServiceCall<OracleRmanBackupExportJobRequest>(template.BindByName(this.Uri, parameters), request, "PUT");
				performanceLogger.EndMark(tag);
			}
		}
		/// <summary>
		/// Task form of ExportOracleRmanBackups, with the same PUT and a plain Task result.
		/// </summary>
		public Task StartExportOracleRmanBackups(OracleRmanBackupExportJobRequest request)
		{
			var template = new UriTemplate("exportOracleRmanBackups");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.ExportOracleRmanBackups()");
				Task returnValue = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "ExportOracleRmanBackups", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.ExportOracleRmanBackups()");
				Task returnValue = this.StartExecuteServiceCall<OracleRmanBackupExportJobRequest>(template.BindByName(this.Uri, parameters), request, "PUT");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		#endregion
		#region RestoreDatabase
		/// <summary>
		/// Sends a database restore request with a PUT. The route is restoreOracleDatabase, which
		/// differs from the method name, while the in-memory call still uses the contract name
		/// RestoreDatabase. The two modes therefore depend on two different strings that must each
		/// stay correct.
		/// </summary>
		public void RestoreDatabase(OracleDatabaseRestoreJobRequest request)
		{
			// HTTP route name; it does not need to match the method name, only the server route.
			var template = new UriTemplate("restoreOracleDatabase");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.RestoreDatabase()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "RestoreDatabase", args);
				performanceLogger.EndMark(tag);
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.RestoreDatabase()");
				// Request payload with PUT; nothing is returned, so failures reach the caller only
				// as exceptions from the helper.
				this.ExecuteServiceCall<OracleDatabaseRestoreJobRequest>(template.BindByName(this.Uri, parameters), request, "PUT");
				performanceLogger.EndMark(tag);
			}
		}
		/// <summary>
		/// Task form of RestoreDatabase. It uses the same PUT to restoreOracleDatabase over HTTP
		/// and the RestoreDatabase contract name in memory.
		/// </summary>
		public Task StartRestoreDatabase(OracleDatabaseRestoreJobRequest request)
		{
			var template = new UriTemplate("restoreOracleDatabase");

			var parameters = new NameValueCollection();

			var args = new List<Object>();
			args.Add(request);

			if (this.DoInMemoryCalls)
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.RestoreDatabase()");
				Task returnValue = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Oracle.IOracleManagement", "RestoreDatabase", args);
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
			else
			{
				Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Oracle.IOracleManagement.RestoreDatabase()");
				Task returnValue = this.StartExecuteServiceCall<OracleDatabaseRestoreJobRequest>(template.BindByName(this.Uri, parameters), request, "PUT");
				returnValue.ContinueWith(t => performanceLogger.EndMark(tag));
				return returnValue;
			}
		}
		#endregion
		#endregion
	}
}
