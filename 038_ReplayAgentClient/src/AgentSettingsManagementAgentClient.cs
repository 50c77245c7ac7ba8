/*
 * Reads and writes the agent's settings at the "agent" address under "settings/". Over HTTP this
 * uses GET and PUT; when DoInMemoryCalls is set, it uses in-memory calls that name the
 * IAgentSettingsManagement contract and method. Each operation has a blocking form and a Task
 * form, and each wraps its call in a performance mark that starts and ends with one tag. The
 * cached read forms always go over HTTP with an ETag from the caller and return a CachedResponse
 * rather than the bare settings.
 */
namespace Replay.Agent.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Threading.Tasks;
    
    using Replay.Agent.Contracts.Settings;
    using Replay.Profiling;
    using WCFClientBase;

	public class AgentSettingsManagementAgentClient : ClientBase, IAgentSettingsManagementAgentClient
	{
		internal AgentSettingsManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, @"settings/"))
		{
			this.DoInMemoryCalls = doInMemoryCalls;
			this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}
		/// <summary>
		/// Resets using this client's settings address rather than the address passed to the
		/// constructor.
		/// </summary>
		public void ResetConnection()
		{
			ResetConnection(this.Uri);
		}
		
		public Replay.Agent.Contracts.Settings.AgentSettings GetAgentSettings ()
		{
			System.UriTemplate uriTemplate = new System.UriTemplate(@"agent");
			NameValueCollection uriParameters = new NameValueCollection();
			// A read takes no arguments, so the in-memory call gets an empty list.
			List<object> __parameters = new List<object>();

			if (this.DoInMemoryCalls)
			{
				WebPerformanceLogger logger = WebPerformanceLogger.Current;
				// The tag is a new GUID only for a WebPerformanceLoggerImplementation and is empty
				// otherwise; StartMark and EndMark receive the same tag.
				string tag = logger is WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString ()
					: string.Empty;
				logger.StartMark (tag, "WCF", "Replay.Agent.Contracts.Settings.IAgentSettingsManagement.GetAgentSettings()");
				{
					// The generic in-memory overload returns the contract method's result typed as
					// AgentSettings. EndMark is called before the return, so the mark spans only
					// the call.
					var result = base.ExecuteInMemoryServiceCall<Replay.Agent.Contracts.Settings.AgentSettings>(@"Replay.Agent.Contracts.Settings.IAgentSettingsManagement", "GetAgentSettings", __parameters);
					logger.EndMark (tag);

					
					return result;
				}
			}
			else
			{
				WebPerformanceLogger logger = WebPerformanceLogger.Current;
				// The negated test gives the same result as the in-memory branch: a GUID for
				// WebPerformanceLoggerImplementation, otherwise an empty tag.
				string tag = !(logger is WebPerformanceLoggerImplementation)
					? string.Empty
					: Guid.NewGuid().ToString ();

				logger.StartMark (tag, "WCF", "Replay.Agent.Contracts.Settings.IAgentSettingsManagement.GetAgentSettings()");
				{
					var result = base.ExecuteServiceCall<Replay.Agent.Contracts.Settings.AgentSettings>(uriTemplate.BindByName(Uri, uriParameters), "GET");
					logger.EndMark (tag);

					
					return result;
				}
			}
		}
		
		public Task<Replay.Agent.Contracts.Settings.AgentSettings> StartGetAgentSettings()
		{
			System.UriTemplate uriTemplate = new System.UriTemplate(@"agent");
			NameValueCollection uriParameters = new NameValueCollection();
			List<object> __parameters = new List<object>();
			if (this.DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
                    : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Settings.IAgentSettingsManagement.GetAgentSettings()");

				{
					var resultTask = base.StartExecuteInMemoryServiceCall<Replay.Agent.Contracts.Settings.AgentSettings>(@"Replay.Agent.Contracts.Settings.IAgentSettingsManagement", "GetAgentSettings", __parameters);
					// The continuation ends the mark whether the task succeeds, faults or is
					// cancelled. The typed call task itself is returned, so the caller reads the
					// settings from it directly.
					resultTask.ContinueWith(t => performanceLogger.EndMark(tag));
					return resultTask;
				}
			}
			else
			{
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString ()
                    : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Settings.IAgentSettingsManagement.GetAgentSettings()");

                {
					var resultTask = base.StartExecuteServiceCall<Replay.Agent.Contracts.Settings.AgentSettings>(uriTemplate.BindByName(Uri, uriParameters), "GET");
					resultTask.ContinueWith(t => performanceLogger.EndMark(tag));
					return resultTask;
				}
			}
		}
		
		/// <summary>
		/// Unlike GetAgentSettings, this method never checks DoInMemoryCalls, so even an in-memory
		/// client makes the HTTP request. knownETag is passed to the base GET overload, which
		/// returns a CachedResponse. The mark uses the GetAgentSettings name, so cached and plain
		/// reads are logged under one label.
		/// </summary>
		public CachedResponse<Replay.Agent.Contracts.Settings.AgentSettings> CachedGetAgentSettings (string knownETag)
		{
			System.UriTemplate uriTemplate = new System.UriTemplate(@"agent");
			NameValueCollection uriParameters = new NameValueCollection();
			List<object> __parameters = new List<object>();
			
			WebPerformanceLogger logger = WebPerformanceLogger.Current;
			string tag = logger is WebPerformanceLoggerImplementation
				? Guid.NewGuid().ToString ()
				: string.Empty;
			logger.StartMark (tag, "WCF", "Replay.Agent.Contracts.Settings.IAgentSettingsManagement.GetAgentSettings()");
			
			{
				var result = base.ExecuteServiceCall<Replay.Agent.Contracts.Settings.AgentSettings>(uriTemplate.BindByName(Uri, uriParameters), "GET", knownETag);
				logger.EndMark (tag);
				return result;
			}
		}
		
		public Task<CachedResponse<Replay.Agent.Contracts.Settings.AgentSettings>> StartCachedGetAgentSettings(string knownETag)
		{
			System.UriTemplate uriTemplate = new System.UriTemplate(@"agent");
			NameValueCollection uriParameters = new NameValueCollection();
			List<object> __parameters = new List<object>();
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation
				? Guid.NewGuid().ToString ()
                : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Settings.IAgentSettingsManagement.GetAgentSettings()");

            {
				var task = base.StartExecuteServiceCall<Replay.Agent.Contracts.Settings.AgentSettings>(uriTemplate.BindByName(Uri, uriParameters), "GET", knownETag);
				// The call task is returned rather than this continuation, so EndMark may still be
				// pending when the caller resumes.
				task.ContinueWith (t => performanceLogger.EndMark (tag));

				return task;
			}
		}
		
		/// <summary>
		/// Sends the settings with PUT over HTTP, or as the single argument of the in-memory
		/// SetAgentSettings call. Nothing is returned.
		/// </summary>
		public void SetAgentSettings (Replay.Agent.Contracts.Settings.AgentSettings agentSettings)
		{
			System.UriTemplate uriTemplate = new System.UriTemplate(@"agent");
			NameValueCollection uriParameters = new NameValueCollection();
			List<object> __parameters = new List<object>();
			__parameters.Add(agentSettings);
			if (this.DoInMemoryCalls)
			{
				WebPerformanceLogger logger = WebPerformanceLogger.Current;
				string tag = logger is WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString ()
					: string.Empty;
				logger.StartMark (tag, "WCF", "Replay.Agent.Contracts.Settings.IAgentSettingsManagement.SetAgentSettings()");

				base.ExecuteInMemoryServiceCall(@"Replay.Agent.Contracts.Settings.IAgentSettingsManagement", "SetAgentSettings", __parameters);
				logger.EndMark (tag);
			}
			else
			{
				WebPerformanceLogger logger = WebPerformanceLogger.Current;
				string tag = !(logger is WebPerformanceLoggerImplementation)
					? string.Empty
					: Guid.NewGuid().ToString ();

				logger.StartMark (tag, "WCF", "Replay.Agent.Contracts.Settings.IAgentSettingsManagement.SetAgentSettings()");
				// Writes to the same "agent" address the reads use, with PUT and the settings
				// object as the body.
				base.ExecuteServiceCall<Replay.Agent.Contracts.Settings.AgentSettings>(uriTemplate.BindByName(Uri, uriParameters), agentSettings, "PUT");
				logger.EndMark (tag);
			}
		}
		
		public Task StartSetAgentSettings(Replay.Agent.Contracts.Settings.AgentSettings agentSettings)
		{
			System.UriTemplate uriTemplate = new System.UriTemplate(@"agent");
			NameValueCollection uriParameters = new NameValueCollection();
			List<object> __parameters = new List<object>();
			__parameters.Add(agentSettings);
			if (this.DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
                    : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Settings.IAgentSettingsManagement.SetAgentSettings()");

				{
					var resultTask = base.StartExecuteInMemoryServiceCall(@"Replay.Agent.Contracts.Settings.IAgentSettingsManagement", "SetAgentSettings", __parameters);
					// The untyped in-memory task is returned unchanged, so a fault from the call
					// reaches the caller while the continuation still ends the mark.
					resultTask.ContinueWith(t => performanceLogger.EndMark(tag));
					return resultTask;
				}
			}
			else
			{
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString ()
                    : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Settings.IAgentSettingsManagement.SetAgentSettings()");

                {
					// The HTTP form uses the same template, verb and body as the blocking
					// SetAgentSettings.
					var resultTask = base.StartExecuteServiceCall<Replay.Agent.Contracts.Settings.AgentSettings>(uriTemplate.BindByName(Uri, uriParameters), agentSettings, "PUT");
					resultTask.ContinueWith(t => performanceLogger.EndMark(tag));
					return resultTask;
				}
			}
		}
	}
}
