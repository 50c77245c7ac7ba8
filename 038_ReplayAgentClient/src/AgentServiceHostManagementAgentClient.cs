/*
 * Sends a port change request to the agent's service host. It goes as an HTTP POST to the "port"
 * address under "agentServiceHost/" or, when DoInMemoryCalls is set, as an in-memory call that
 * names the IAgentServiceHostManagement contract and its ChangePort method. The blocking and Task
 * forms take the same steps: build the address and argument list, start a performance mark, make
 * the call, end the mark.
 */
namespace Replay.Agent.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Threading.Tasks;
    
    using Replay.Profiling;
    using WCFClientBase;

	public class AgentServiceHostManagementAgentClient : ClientBase, IAgentServiceHostManagementAgentClient
	{
		internal AgentServiceHostManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, @"agentServiceHost/"))
		{
			this.DoInMemoryCalls = doInMemoryCalls;
			this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}
		/// <summary>
		/// Hands this client's own service address to the base overload.
		/// </summary>
		public void ResetConnection()
		{
			ResetConnection(this.Uri);
		}
		
		public void ChangePort (Replay.Common.Contracts.ServiceHost.AgentPortChangeRequest portChangeRequest)
		{
			System.UriTemplate uriTemplate = new System.UriTemplate(@"port");
			NameValueCollection uriParameters = new NameValueCollection();
			List<object> __parameters = new List<object>();
			__parameters.Add(portChangeRequest);
			if (this.DoInMemoryCalls)
			{
				WebPerformanceLogger logger = WebPerformanceLogger.Current;
				// A fresh GUID becomes the tag only when the current logger is a
				// WebPerformanceLoggerImplementation; other loggers get an empty tag. The same tag
				// goes to StartMark and later to EndMark.
				string tag = logger is WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString ()
					: string.Empty;
				logger.StartMark (tag, "WCF", "Replay.Agent.Contracts.ServiceHost.IAgentServiceHostManagement.ChangePort()");

				base.ExecuteInMemoryServiceCall(@"Replay.Agent.Contracts.ServiceHost.IAgentServiceHostManagement", "ChangePort", __parameters);
				logger.EndMark (tag);
			}
			else
			{
				WebPerformanceLogger logger = WebPerformanceLogger.Current;
				string tag = !(logger is WebPerformanceLoggerImplementation)
					? string.Empty
					: Guid.NewGuid().ToString ();

				logger.StartMark (tag, "WCF", "Replay.Agent.Contracts.ServiceHost.IAgentServiceHostManagement.ChangePort()");
				base.ExecuteServiceCall<Replay.Common.Contracts.ServiceHost.AgentPortChangeRequest>(uriTemplate.BindByName(Uri, uriParameters), portChangeRequest, "POST");
				logger.EndMark (tag);
			}
		}
		
		public Task StartChangePort(Replay.Common.Contracts.ServiceHost.AgentPortChangeRequest portChangeRequest)
		{
			System.UriTemplate uriTemplate = new System.UriTemplate(@"port");
			NameValueCollection uriParameters = new NameValueCollection();
			List<object> __parameters = new List<object>();
			__parameters.Add(portChangeRequest);
			if (this.DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
                    : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.ServiceHost.IAgentServiceHostManagement.ChangePort()");

				{
					var resultTask = base.StartExecuteInMemoryServiceCall(@"Replay.Agent.Contracts.ServiceHost.IAgentServiceHostManagement", "ChangePort", __parameters);
					// EndMark runs once the call task ends, whether it succeeded, faulted or was
					// cancelled. The caller gets the call task, not this continuation, so awaiting
					// it does not wait for EndMark.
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
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.ServiceHost.IAgentServiceHostManagement.ChangePort()");

                {
					var resultTask = base.StartExecuteServiceCall<Replay.Common.Contracts.ServiceHost.AgentPortChangeRequest>(uriTemplate.BindByName(Uri, uriParameters), portChangeRequest, "POST");
					resultTask.ContinueWith(t => performanceLogger.EndMark(tag));
					return resultTask;
				}
			}
		}
	}
}
