/*
 * Client-side proxies for the replication management operations on agent replication settings,
 * agent pause configurations and the replication service configuration. Each method builds a
 * relative address from a UriTemplate and its encoded parameters, and also keeps a list of the raw
 * parameters. It then either dispatches the call in-process by contract interface and method name
 * when base.DoInMemoryCalls is true, or sends an HTTP request with the matching verb to that
 * template bound onto base.Uri. Every call is wrapped in StartMark and EndMark on the current
 * WebPerformanceLogger. Synchronous forms close the mark after the call returns, Start forms close
 * it in a continuation and hand back the original task, and Cached forms pass a known ETag and
 * always take the HTTP path.
 */
namespace Replay.Core.Client
{
	public partial class ReplicationManagementCoreClient : WCFClientBase.ClientBase, IReplicationManagementCoreClient
	{
		/// <summary>
		/// Starts writing an agent's replication settings without blocking. The returned task is
		/// the service call itself, not the continuation that closes the profiling mark, so a
		/// caller awaiting it may resume before EndMark has run. Over HTTP the settings travel as
		/// the body of a PUT to agents/{agentId}.
		/// </summary>
		public System.Threading.Tasks.Task StartSetAgentReplicationSettings(string agentId, Replay.Core.Contracts.Replication.AgentReplicationSettings replicationSettings) {
			// The "agentId" key added below must match the {agentId} variable name in this
			// template, because BindByName fills template variables by name.
			System.UriTemplate uriTemplate = new System.UriTemplate("agents/{agentId}");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			// The value is encoded before binding and keyed by the placeholder name. The in-memory
			// branch gets the raw agentId from arguments instead.
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			// Holds the raw agentId and settings in the method's parameter order. Only the
			// in-memory branch passes this list on; the HTTP branch uses the encoded queryString
			// for the address and sends replicationSettings as the body.
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			arguments.Add(agentId);
			arguments.Add(replicationSettings);
			// Both branches record the same profiling label and return a task of the same shape,
			// so callers see no difference between in-process and HTTP dispatch.
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				// Only a WebPerformanceLoggerImplementation gets a new GUID as its mark id. Any
				// other logger type receives an empty string, so no GUID is generated for it.
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				// The label names the contract method, so the in-memory and HTTP branches report
				// under one entry.
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationSettings()");
				// The in-process call is identified only by these two strings plus the positional
				// argument list; no compiled reference ties it to the contract method, so the
				// strings have to keep matching that method's name.
				System.Threading.Tasks.Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationSettings", arguments);
				// ContinueWith with no options runs once the task completes in any state,
				// including fault or cancellation, so the mark is closed on every outcome. The
				// continuation task itself is discarded.
				task.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger.EndMark(markId);
				})));
				// Exceptions from the call surface through this returned task, not through the
				// discarded continuation.
				return task;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationSettings()");
				// BindByName joins the relative template onto base.Uri. For agentId "a1", if
				// Encode leaves it unchanged, the PUT goes to base.Uri followed by agents/a1.
				System.Threading.Tasks.Task task = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>(uriTemplate.BindByName(base.Uri, queryString), replicationSettings, "PUT");
				task.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger.EndMark(markId);
				})));
				return task;
			}
		}
		
		/// <summary>
		/// Reads one agent's replication settings and blocks until the result arrives. The mark is
		/// closed right after the call returns, and the result is handed back as received from
		/// whichever branch ran.
		/// </summary>
		public Replay.Core.Contracts.Replication.AgentReplicationSettings GetAgentReplicationSettings(string agentId) {
			System.UriTemplate uriTemplate = new System.UriTemplate("agents/{agentId}");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			// Only the agent id is collected; a GET carries no body, so there is nothing else to
			// pass.
			arguments.Add(agentId);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentReplicationSettings()");
				// The generic type argument sets the type that the in-process result is returned
				// as.
				Replay.Core.Contracts.Replication.AgentReplicationSettings result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetAgentReplicationSettings", arguments);
				performanceLogger.EndMark(markId);
				return result;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentReplicationSettings()");
				// Over HTTP this is a GET with no body to the same agents/{agentId} address that
				// StartSetAgentReplicationSettings writes to with PUT.
				Replay.Core.Contracts.Replication.AgentReplicationSettings result = base.ExecuteServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>(uriTemplate.BindByName(base.Uri, queryString), "GET");
				performanceLogger.EndMark(markId);
				return result;
			}
		}
		
		/// <summary>
		/// Task-returning form of GetAgentReplicationSettings. The caller receives the call's own
		/// Task&lt;AgentReplicationSettings&gt;, so its Result is the settings; the continuation
		/// only closes the mark and does not change the result.
		/// </summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings> StartGetAgentReplicationSettings(string agentId) {
			System.UriTemplate uriTemplate = new System.UriTemplate("agents/{agentId}");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			arguments.Add(agentId);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentReplicationSettings()");
				System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings> task = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetAgentReplicationSettings", arguments);
				// The cast selects the ContinueWith overload for the generic task. The lambda
				// ignores t's result and state and only ends the mark.
				task.ContinueWith(((System.Action<System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings>>)((System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings> t) => {
					performanceLogger.EndMark(markId);
				})));
				return task;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentReplicationSettings()");
				// Same GET address and verb as the synchronous read; StartExecuteServiceCall
				// returns before the response arrives.
				System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings> task = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>(uriTemplate.BindByName(base.Uri, queryString), "GET");
				task.ContinueWith(((System.Action<System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings>>)((System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentReplicationSettings> t) => {
					performanceLogger.EndMark(markId);
				})));
				return task;
			}
		}
		
		/// <summary>
		/// Conditional read of an agent's settings. knownETag goes with the GET to
		/// ExecuteServiceCall, and the outcome comes back wrapped in a CachedResponse. There is no
		/// DoInMemoryCalls check here, so this form always uses the HTTP path.
		/// </summary>
		public WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentReplicationSettings> CachedGetAgentReplicationSettings(string agentId, string knownETag) {
			System.UriTemplate uriTemplate = new System.UriTemplate("agents/{agentId}");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			arguments.Add(agentId);
			Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
			string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
						? System.Guid.NewGuid().ToString()
						: string.Empty);
			// The label is the same one the plain Get forms use, so cached and uncached reads are
			// recorded under one name and cannot be told apart by label.
			performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentReplicationSettings()");
			// The overload that takes an ETag returns a CachedResponse rather than bare settings;
			// how a matching ETag is reflected in that response is decided by the base class.
			WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentReplicationSettings> result = base.ExecuteServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>(uriTemplate.BindByName(base.Uri, queryString), "GET", knownETag);
			performanceLogger.EndMark(markId);
			return result;
		}
		
		/// <summary>
		/// Non-blocking cached read. Like CachedGetAgentReplicationSettings it always goes over
		/// HTTP, and the returned task yields the CachedResponse once the GET completes.
		/// </summary>
		public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentReplicationSettings>> StartCachedGetAgentReplicationSettings(string agentId, string knownETag) {
			System.UriTemplate uriTemplate = new System.UriTemplate("agents/{agentId}");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			arguments.Add(agentId);
			Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
			string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
						? System.Guid.NewGuid().ToString()
						: string.Empty);
			performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetAgentReplicationSettings()");
			// The generic argument is the settings type while the task's result type is
			// CachedResponse of it; the ETag overload of StartExecuteServiceCall performs that
			// wrapping.
			System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentReplicationSettings>> task = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.AgentReplicationSettings>(uriTemplate.BindByName(base.Uri, queryString), "GET", knownETag);
			// The mark closes after the request completes in any state; the returned task is still
			// the request itself.
			task.ContinueWith(((System.Action<System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentReplicationSettings>>>)((System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.AgentReplicationSettings>> t) => {
				performanceLogger.EndMark(markId);
			})));
			return task;
		}
		
		/// <summary>
		/// Writes a pause configuration for one agent on the core named by slaveCoreId and blocks
		/// until the call returns. Nothing is returned, so callers get no status value back from
		/// either branch.
		/// </summary>
		public void SetAgentReplicationPauseConfiguration(string slaveCoreId, string agentId, Replay.Core.Contracts.Replication.ReplicationPauseConfiguration pauseConfiguration) {
			// This template has two variables, so both keys below must be present for BindByName
			// to fill the address.
			System.UriTemplate uriTemplate = new System.UriTemplate("slaves/{slaveCoreId}/agents/{agentId}/pauseConfiguration");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			// For slaveCoreId "s1" and agentId "a7", if Encode leaves them unchanged, the bound
			// address is base.Uri followed by slaves/s1/agents/a7/pauseConfiguration.
			queryString.Add("slaveCoreId", WCFClientBase.ParameterEncoder.Encode(slaveCoreId));
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			// The order slaveCoreId, agentId, pauseConfiguration mirrors the method signature, and
			// that is the order the positional in-memory call receives.
			arguments.Add(slaveCoreId);
			arguments.Add(agentId);
			arguments.Add(pauseConfiguration);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfiguration()");
				// The non-generic overload is used because the contract method returns no value.
				base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationPauseConfiguration", arguments);
				performanceLogger.EndMark(markId);
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfiguration()");
				// ExecuteServiceCall is generic on the body type here; the POST sends
				// pauseConfiguration, and any return value is ignored.
				base.ExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationPauseConfiguration>(uriTemplate.BindByName(base.Uri, queryString), pauseConfiguration, "POST");
				performanceLogger.EndMark(markId);
			}
		}
		
		/// <summary>
		/// Non-blocking form of SetAgentReplicationPauseConfiguration with the same address, POST
		/// verb and argument list. The returned task is the call itself; the mark closes in a
		/// separate continuation.
		/// </summary>
		public System.Threading.Tasks.Task StartSetAgentReplicationPauseConfiguration(string slaveCoreId, string agentId, Replay.Core.Contracts.Replication.ReplicationPauseConfiguration pauseConfiguration) {
			System.UriTemplate uriTemplate = new System.UriTemplate("slaves/{slaveCoreId}/agents/{agentId}/pauseConfiguration");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("slaveCoreId", WCFClientBase.ParameterEncoder.Encode(slaveCoreId));
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			arguments.Add(slaveCoreId);
			arguments.Add(agentId);
			arguments.Add(pauseConfiguration);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfiguration()");
				// Non-generic start overload, matching a contract method with no result.
				System.Threading.Tasks.Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationPauseConfiguration", arguments);
				task.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger.EndMark(markId);
				})));
				return task;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfiguration()");
				// The HTTP branch posts the configuration as the body; callers await this task to
				// learn when the write has finished or failed.
				System.Threading.Tasks.Task task = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationPauseConfiguration>(uriTemplate.BindByName(base.Uri, queryString), pauseConfiguration, "POST");
				task.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger.EndMark(markId);
				})));
				return task;
			}
		}
		
		/// <summary>
		/// Sets an agent's pause configuration through slaves/agents/{agentId}/pauseConfiguration,
		/// a route without a core id, unlike the per-slave method above. Only the agent id and the
		/// configuration are sent, in that order.
		/// </summary>
		public void SetAgentReplicationPauseConfigurationForSlaveCores(string agentId, Replay.Core.Contracts.Replication.ReplicationPauseConfiguration pauseConfiguration) {
			System.UriTemplate uriTemplate = new System.UriTemplate("slaves/agents/{agentId}/pauseConfiguration");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			// With a single template variable, only agentId needs an entry; for agentId "a7", if
			// Encode leaves it unchanged, the address is base.Uri followed by
			// slaves/agents/a7/pauseConfiguration.
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			arguments.Add(agentId);
			arguments.Add(pauseConfiguration);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				// This label differs from the per-slave method, so the two write paths are
				// profiled separately.
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForSlaveCores()");
				base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationPauseConfigurationForSlaveCores", arguments);
				performanceLogger.EndMark(markId);
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForSlaveCores()");
				// Same POST verb and body as the per-slave form; only the route differs.
				base.ExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationPauseConfiguration>(uriTemplate.BindByName(base.Uri, queryString), pauseConfiguration, "POST");
				performanceLogger.EndMark(markId);
			}
		}
		
		/// <summary>
		/// Non-blocking form of SetAgentReplicationPauseConfigurationForSlaveCores; the returned
		/// task is the call, and the mark closes when it completes in any state.
		/// </summary>
		public System.Threading.Tasks.Task StartSetAgentReplicationPauseConfigurationForSlaveCores(string agentId, Replay.Core.Contracts.Replication.ReplicationPauseConfiguration pauseConfiguration) {
			System.UriTemplate uriTemplate = new System.UriTemplate("slaves/agents/{agentId}/pauseConfiguration");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			arguments.Add(agentId);
			arguments.Add(pauseConfiguration);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForSlaveCores()");
				// Dispatches in-process by contract name with agentId and pauseConfiguration as
				// the positional arguments.
				System.Threading.Tasks.Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationPauseConfigurationForSlaveCores", arguments);
				task.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger.EndMark(markId);
				})));
				return task;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForSlaveCores()");
				// The POST goes to the core-less slaves route with the configuration as the body.
				System.Threading.Tasks.Task task = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationPauseConfiguration>(uriTemplate.BindByName(base.Uri, queryString), pauseConfiguration, "POST");
				task.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger.EndMark(markId);
				})));
				return task;
			}
		}
		
		/// <summary>
		/// Writes an agent's pause configuration under a master core, blocking until done.
		/// Arguments go in the order masterCoreId, agentId, pauseConfiguration, matching the
		/// signature.
		/// </summary>
		public void SetAgentReplicationPauseConfigurationForMasterCores(string masterCoreId, string agentId, Replay.Core.Contracts.Replication.ReplicationPauseConfiguration pauseConfiguration) {
			System.UriTemplate uriTemplate = new System.UriTemplate("masters/{masterCoreId}/agents/{agentId}/pauseConfiguration");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			// For masterCoreId "m2" and agentId "a7", if Encode leaves them unchanged, BindByName
			// yields base.Uri followed by masters/m2/agents/a7/pauseConfiguration.
			queryString.Add("masterCoreId", WCFClientBase.ParameterEncoder.Encode(masterCoreId));
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			arguments.Add(masterCoreId);
			arguments.Add(agentId);
			arguments.Add(pauseConfiguration);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForMasterCores()");
				// The in-process call receives all three raw values positionally; it does not use
				// the encoded strings from queryString.
				base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationPauseConfigurationForMasterCores", arguments);
				performanceLogger.EndMark(markId);
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForMasterCores()");
				// The configuration is sent as the POST body; nothing is returned to the caller.
				base.ExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationPauseConfiguration>(uriTemplate.BindByName(base.Uri, queryString), pauseConfiguration, "POST");
				performanceLogger.EndMark(markId);
			}
		}
		
		/// <summary>
		/// Non-blocking form of SetAgentReplicationPauseConfigurationForMasterCores, with the same
		/// route, verb and argument order.
		/// </summary>
		public System.Threading.Tasks.Task StartSetAgentReplicationPauseConfigurationForMasterCores(string masterCoreId, string agentId, Replay.Core.Contracts.Replication.ReplicationPauseConfiguration pauseConfiguration) {
			System.UriTemplate uriTemplate = new System.UriTemplate("masters/{masterCoreId}/agents/{agentId}/pauseConfiguration");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			queryString.Add("masterCoreId", WCFClientBase.ParameterEncoder.Encode(masterCoreId));
			queryString.Add("agentId", WCFClientBase.ParameterEncoder.Encode(agentId));
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			arguments.Add(masterCoreId);
			arguments.Add(agentId);
			arguments.Add(pauseConfiguration);
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForMasterCores()");
				// The in-memory task is returned as is; the continuation attached below only
				// closes the mark.
				System.Threading.Tasks.Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "SetAgentReplicationPauseConfigurationForMasterCores", arguments);
				task.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger.EndMark(markId);
				})));
				return task;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.SetAgentReplicationPauseConfigurationForMasterCores()");
				// The POST starts here and the method returns without waiting for the response.
				System.Threading.Tasks.Task task = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationPauseConfiguration>(uriTemplate.BindByName(base.Uri, queryString), pauseConfiguration, "POST");
				task.ContinueWith(((System.Action<System.Threading.Tasks.Task>)((System.Threading.Tasks.Task t) => {
					performanceLogger.EndMark(markId);
				})));
				return task;
			}
		}
		
		/// <summary>
		/// Reads the replication service configuration. The template has no variables, so
		/// queryString and arguments stay empty.
		/// </summary>
		public Replay.Core.Contracts.Replication.ReplicationServiceConfiguration GetReplicationConfiguration() {
			// The route is a fixed literal, so BindByName with the empty collection yields
			// base.Uri followed by config.
			System.UriTemplate uriTemplate = new System.UriTemplate("config");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicationConfiguration()");
				// The empty argument list matches a contract method that takes no parameters.
				Replay.Core.Contracts.Replication.ReplicationServiceConfiguration result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetReplicationConfiguration", arguments);
				performanceLogger.EndMark(markId);
				return result;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicationConfiguration()");
				// A bodiless GET to the config route returns the service configuration directly.
				Replay.Core.Contracts.Replication.ReplicationServiceConfiguration result = base.ExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>(uriTemplate.BindByName(base.Uri, queryString), "GET");
				performanceLogger.EndMark(markId);
				return result;
			}
		}
		
		/// <summary>
		/// Non-blocking form of GetReplicationConfiguration; the returned task's Result is the
		/// configuration, and the continuation only closes the mark.
		/// </summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> StartGetReplicationConfiguration() {
			System.UriTemplate uriTemplate = new System.UriTemplate("config");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			if ((base.DoInMemoryCalls == true)) {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicationConfiguration()");
				// The generic start overload yields a typed task, so no cast is needed on the
				// caller's side.
				System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> task = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetReplicationConfiguration", arguments);
				task.ContinueWith(((System.Action<System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>>)((System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> t) => {
					performanceLogger.EndMark(markId);
				})));
				return task;
			}
			else {
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
							? System.Guid.NewGuid().ToString()
							: string.Empty);
				performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicationConfiguration()");
				// The GET is started against base.Uri plus config and returned as an unfinished
				// task.
				System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> task = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>(uriTemplate.BindByName(base.Uri, queryString), "GET");
				task.ContinueWith(((System.Action<System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>>)((System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> t) => {
					performanceLogger.EndMark(markId);
				})));
				return task;
			}
		}
		
		/// <summary>
		/// Conditional read of the service configuration using knownETag. As with the other Cached
		/// forms, there is no DoInMemoryCalls check, so the request always goes over HTTP.
		/// </summary>
		public WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> CachedGetReplicationConfiguration(string knownETag) {
			System.UriTemplate uriTemplate = new System.UriTemplate("config");
			System.Collections.Specialized.NameValueCollection queryString = new System.Collections.Specialized.NameValueCollection();
			System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
			Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
			string markId = ((performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation)
						? System.Guid.NewGuid().ToString()
						: string.Empty);
			// The label matches the uncached configuration reads, so all three forms share one
			// profiling entry.
			performanceLogger.StartMark(markId, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetReplicationConfiguration()");
			// The ETag overload wraps the configuration in a CachedResponse. The mark closes only
			// after this call returns.
			WCFClientBase.CachedResponse<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration> result = base.ExecuteServiceCall<Replay.Core.Contracts.Replication.ReplicationServiceConfiguration>(uriTemplate.BindByName(base.Uri, queryString), "GET", knownETag);
			performanceLogger.EndMark(markId);
			return result;
		}
	}
}
