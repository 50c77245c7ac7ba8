/*
 * Reads and writes Hyper-V agent settings through one of two paths chosen by DoInMemoryCalls: a
 * dispatch that names the service interface and method and passes arguments as a list, or an HTTP
 * GET or PUT to the "agent" template bound under the client's base URI. Each operation opens a
 * performance mark before the call and closes it afterwards, either directly or in a task
 * continuation for the Start variants. The Cached variants never take the in-memory path; they
 * always go over HTTP and pass along an ETag the caller already holds.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.Threading.Tasks;
using Replay.Profiling;
using WCFClientBase;
using Replay.Agent.Client;
using Replay.Agent.Contracts.HyperV.Settings;
namespace Replay.Agent.Client
{
	public class HyperVAgentSettingsManagementAgentClient : WCFClientBase.ClientBase, IHyperVAgentSettingsManagementAgentClient
	{
		internal HyperVAgentSettingsManagementAgentClient( WCFClientBase.IClientAuthentication clientProxy, System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest )  : base(clientProxy,new Uri(uri, "hyperVsettings/"))
		{
		    // Both flags are fixed here; every call below reads DoInMemoryCalls again to choose
		    // its path.
		    DoInMemoryCalls = doInMemoryCalls;
		    IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}


		/// <summary>
		/// Passes this.Uri, which already includes the "hyperVsettings/" segment added in the
		/// constructor.
		/// </summary>
		public void ResetConnection()
		{
			base.ResetConnection(this.Uri);
		}
		public Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings GetAgentSettings()
		{
			   // The template has no variables, so the name-value collection stays empty and
			   // binding just appends "agent" to the base URI; the positional list is used only by
			   // the in-memory dispatch, and it is empty because this call takes no arguments.
			   var uriTemplate = new System.UriTemplate("agent");
			   var uriTemplateParameters = new System.Collections.Specialized.NameValueCollection();
			   var parameters = new List<object>();
			if (DoInMemoryCalls)
			{
			  WebPerformanceLogger logger = WebPerformanceLogger.Current;
			  // A fresh GUID identifies the mark only when the current logger is
			  // WebPerformanceLoggerImplementation; any other logger receives an empty string as
			  // its ID.
			  var markID = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			  logger.StartMark(markID, "WCF", "Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement.GetAgentSettings()");
			  // The in-memory call is addressed by the fully qualified interface name and the
			  // method name as strings, so renaming either on the contract needs a matching change
			  // here.
			  Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings value = ExecuteInMemoryServiceCall<Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings>("Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement", "GetAgentSettings",parameters);
			  logger.EndMark(markID);
			  return value;
			}
			  WebPerformanceLogger logger2 = WebPerformanceLogger.Current;
			  var markID2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			  logger2.StartMark(markID2, "WCF", "Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement.GetAgentSettings()");
			   // This is the HTTP path, reached only when DoInMemoryCalls is false; it issues a
			   // GET to the bound address and returns the deserialized result.
			   Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings httpValue = ExecuteServiceCall<Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings>(uriTemplate.BindByName(this.Uri,uriTemplateParameters), "GET");
			  logger2.EndMark(markID2);
			  return httpValue;
		}
		
		public System.Threading.Tasks.Task<Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings> StartGetAgentSettings()
		{
			   var uriTemplate = new System.UriTemplate("agent");
			   var uriTemplateParameters = new System.Collections.Specialized.NameValueCollection();
			   var parameters = new List<object>();
			if (DoInMemoryCalls)
			{
			    var performanceLogger = WebPerformanceLogger.Current;
			    var performanceLoggingTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			    performanceLogger.StartMark(performanceLoggingTag, "WCF", "Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement.GetAgentSettings()");
			    var inMemoryTask = StartExecuteInMemoryServiceCall<Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings>("Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement", "GetAgentSettings",parameters);
			    // The continuation runs whether the task completes, faults or is cancelled, so the
			    // mark is closed either way; the original task is returned, not the continuation,
			    // so callers do not wait for EndMark.
			    inMemoryTask.ContinueWith(t => performanceLogger.EndMark(performanceLoggingTag));
			    return inMemoryTask;
			}
			    var performanceLogger2 = WebPerformanceLogger.Current;
			    var performanceLoggingTag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			    performanceLogger2.StartMark(performanceLoggingTag2, "WCF", "Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement.GetAgentSettings()");
			    var wcfTask = StartExecuteServiceCall<Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings>(uriTemplate.BindByName(Uri, uriTemplateParameters), "GET");
			    wcfTask.ContinueWith(t => performanceLogger2.EndMark(performanceLoggingTag2));
			    return wcfTask;
		}
		
		/// <summary>
		/// There is no DoInMemoryCalls check here, so this always makes an HTTP GET. The caller's
		/// ETag goes to the base-class overload, which builds the CachedResponse.
		/// </summary>
		public WCFClientBase.CachedResponse<Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings> CachedGetAgentSettings(string knownETag)
		{
			    var uriTemplate = new System.UriTemplate("agent");
			    var uriTemplateParameters = new System.Collections.Specialized.NameValueCollection();
			    var parameters = new List<object>();
			    var performanceLogger = WebPerformanceLogger.Current;
			    var performanceLoggingTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			    performanceLogger.StartMark(performanceLoggingTag, "WCF", "Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement.GetAgentSettings()");
			    var cachedResponse = ExecuteServiceCall<Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings>(uriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET", knownETag);
			    performanceLogger.EndMark(performanceLoggingTag);
			    return cachedResponse;
		}
		/// <summary>
		/// This is the task form of CachedGetAgentSettings and likewise always goes over HTTP; the
		/// mark is closed in a continuation, not before the method returns.
		/// </summary>
		public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings>> StartCachedGetAgentSettings(string knownETag)
		{
			    var uriTemplate = new System.UriTemplate("agent");
			    var uriTemplateParameters = new System.Collections.Specialized.NameValueCollection();
			    // This list is filled by nothing and read by nothing, because the HTTP overloads
			    // take the bound URI instead.
			    var parameters = new List<object>();
			    var performanceLogger = WebPerformanceLogger.Current;
			    var performanceLoggingTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			    performanceLogger.StartMark(performanceLoggingTag, "WCF", "Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement.GetAgentSettings()");
			    var cachedResponseTask = StartExecuteServiceCall<Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings>(uriTemplate.BindByName(Uri, uriTemplateParameters), "GET", knownETag);
			    cachedResponseTask.ContinueWith(t => performanceLogger.EndMark(performanceLoggingTag));
			    return cachedResponseTask;
		}
		public void SetAgentSettings(Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings agentSettings)
		{
			   var uriTemplate = new System.UriTemplate("agent");
			   var uriTemplateParameters = new System.Collections.Specialized.NameValueCollection();
			   var parameters = new List<object>();


			// The settings are added before the branch, but only the in-memory dispatch reads this
			// list; the HTTP branch passes agentSettings directly as the PUT body.
			parameters.Add(agentSettings);
			if (DoInMemoryCalls)
			{
			  WebPerformanceLogger logger = WebPerformanceLogger.Current;
			  var markID = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			  logger.StartMark(markID, "WCF", "Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement.SetAgentSettings()");
			  // The non-generic overload is used because SetAgentSettings returns nothing.
			  ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement", "SetAgentSettings",parameters);
			  logger.EndMark(markID);
			}
			else
			{
			  WebPerformanceLogger logger = WebPerformanceLogger.Current;
			  var markID = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			  logger.StartMark(markID, "WCF", "Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement.SetAgentSettings()");
			  // The settings object is sent with PUT; whatever the generic call returns is
			  // discarded.
			  ExecuteServiceCall<Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings>(uriTemplate.BindByName(this.Uri,uriTemplateParameters), agentSettings, "PUT");
			  logger.EndMark(markID);
			}
		}
		
		public System.Threading.Tasks.Task StartSetAgentSettings(Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings agentSettings)
		{
			   var uriTemplate = new System.UriTemplate("agent");
			   var uriTemplateParameters = new System.Collections.Specialized.NameValueCollection();
			   var parameters = new List<object>();


			// As in SetAgentSettings, the list carries the argument for the in-memory dispatch
			// only.
			parameters.Add(agentSettings);
			if (DoInMemoryCalls)
			{
			    var performanceLogger = WebPerformanceLogger.Current;
			    var performanceLoggingTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			    performanceLogger.StartMark(performanceLoggingTag, "WCF", "Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement.SetAgentSettings()");
			    var inMemoryTask =  StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement", "SetAgentSettings",parameters);
			    // The mark is closed after the dispatch task ends in any state, and the dispatch
			    // task itself is returned to the caller.
			    inMemoryTask.ContinueWith(t => performanceLogger.EndMark(performanceLoggingTag));
			    return inMemoryTask;
			}
			    var performanceLogger2 = WebPerformanceLogger.Current;
			    var performanceLoggingTag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			    performanceLogger2.StartMark(performanceLoggingTag2, "WCF", "Replay.Agent.Contracts.HyperV.Settings.IHyperVAgentSettingsManagement.SetAgentSettings()");
			    // Uses the same PUT to the "agent" address as the synchronous setter, with
			    // agentSettings as the body.
			    var wcfTask =  StartExecuteServiceCall<Replay.Agent.Contracts.HyperV.Settings.HyperVAgentSettings>(uriTemplate.BindByName(Uri, uriTemplateParameters), agentSettings, "PUT");
			    // Because the continuation is attached and not awaited, EndMark may run after the
			    // caller has already seen the returned task complete.
			    wcfTask.ContinueWith(t => performanceLogger2.EndMark(performanceLoggingTag2));
			    return wcfTask;
		}

	}
} 

#pragma warning restore 1591
