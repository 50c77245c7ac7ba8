/*
 * Sends a request to run a PowerShell script to an agent in one of two ways: as an in-process call
 * named by contract and operation, or as an HTTP POST to the agent's "powerShell/" address. The
 * constructor flag picks the way, and each call reads it again. The blocking and task-returning
 * methods follow the same steps: build an empty URI template and a one-item argument list, open a
 * performance mark, make the call, then close the mark with the same tag.
 */
namespace Replay.Agent.Client
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Common.Contracts.PowerShellExecution;
    using Profiling;
    using WCFClientBase;

    public class PowerShellManagementAgentClient : WCFClientBase.ClientBase, IPowerShellManagementAgentClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PowerShellManagementAgentClient"/> class.
        /// </summary>
        /// <param name="clientProxy">The web client proxy to use.</param>
        /// <param name="uri">The URI of the WCF service.</param>
        /// <param name="doInMemoryCalls">True to do in memory calls, else false.</param>
        /// <param name="includeTimestampIntoRequest">True to include timestamp into request, else false.</param>
        internal PowerShellManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "powerShell/"))
        {
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Resets the connection.
        /// </summary>
        public void ResetConnection()
        {
            // This passes this.Uri, which already includes the "powerShell/" segment, so the reset
            // targets the same address the calls use.
            this.ResetConnection(this.Uri);
        }

        /// <summary>
        /// Run a PowerShell script from file given as a parameter.
        /// </summary>
        /// <param name="request">The script request.</param>
        public void RunPowerShellScriptFromFile(RunPowerShellScriptRequest request)
        {
            // An empty template bound with no values adds no path or query, so the POST goes to
            // this.Uri itself.
            UriTemplate template = new UriTemplate(string.Empty);
            System.Collections.Specialized.NameValueCollection templateParameters = new System.Collections.Specialized.NameValueCollection();

            // The in-memory call takes its arguments as a positional list, so the request is its
            // single argument.
            List<object> parameters = new List<object>();
            parameters.Add(request);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                // The tag is a fresh GUID per call when the current logger is the full
                // implementation, and empty otherwise. StartMark and EndMark receive the same tag.
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.PowerShellExecution.IPowerShellManagement.RunPowerShellScriptFromFile()");
                this.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.PowerShellExecution.IPowerShellManagement", "RunPowerShellScriptFromFile", parameters);
                // EndMark runs only if the in-memory call returns normally, because an exception
                // skips it.
                performanceLogger.EndMark(tag);
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.PowerShellExecution.IPowerShellManagement.RunPowerShellScriptFromFile()");
                this.ExecuteServiceCall<RunPowerShellScriptRequest>(template.BindByName(this.Uri, templateParameters), request, "POST");
                // This closes the mark after the synchronous POST returns, so the measured span
                // covers the whole request.
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Start run a PowerShell script from file given as a parameter.
        /// </summary>
        /// <param name="request">The script request.</param>
        /// <returns>The task.</returns>
        public Task StartRunPowerShellScriptFromFile(RunPowerShellScriptRequest request)
        {
            UriTemplate template = new UriTemplate(string.Empty);
            System.Collections.Specialized.NameValueCollection templateParameters = new System.Collections.Specialized.NameValueCollection();

            List<object> parameters = new List<object>();
            parameters.Add(request);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.PowerShellExecution.IPowerShellManagement.RunPowerShellScriptFromFile()");
                Task task = this.StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.PowerShellExecution.IPowerShellManagement", "RunPowerShellScriptFromFile", parameters);
                // ContinueWith without options runs after the task completes in any state,
                // including faulted or cancelled, so the mark is closed even when the call fails.
                task.ContinueWith((t) =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                // The original task is returned, not the continuation. A caller awaiting it may
                // resume before EndMark has run, and the call's exceptions surface from this task.
                return task;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.PowerShellExecution.IPowerShellManagement.RunPowerShellScriptFromFile()");

                // This uses the same binding as the blocking path, but the task is returned
                // without waiting for the POST to finish.
                Task task = this.StartExecuteServiceCall<RunPowerShellScriptRequest>(template.BindByName(this.Uri, templateParameters), request, "POST");
                task.ContinueWith((t) =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
        }
    }
}
