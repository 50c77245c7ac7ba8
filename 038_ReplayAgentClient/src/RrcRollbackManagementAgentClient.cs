/*
 * Sends a boot-repair request for the rollback service, either as an in-process call resolved by
 * interface and method name or as an HTTP PUT to the "fixBoot" path. FixBootable blocks until the
 * call returns, and StartFixBootable returns the running task. Each call is wrapped in a start/end
 * pair of performance marks under the "WCF" category. The two flags set in the constructor decide
 * the transport and the request timestamping for the client's lifetime.
 */
using Replay.Profiling;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Agent.Contracts.Rollback;
using WCFClientBase;


namespace Replay.Agent.Client
{
    public class RrcRollbackManagementAgentClient : ClientBase, IRrcRollbackManagementAgentClient
    {
        internal RrcRollbackManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "rollback/"))
        {
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        public void ResetConnection()
        {
            // Passes the already resolved rollback URI, not the URI given to the constructor.
            ResetConnection(Uri);
        }

        public void FixBootable(FixBootRequest fixBootRequest)
        {
            // The template has no variables, so binding with the empty collection just appends it:
            // ".../rollback/" gives ".../rollback/fixBoot".
            UriTemplate uriTemplate = new UriTemplate("fixBoot");
            NameValueCollection parameters = new NameValueCollection();
            List<object> arguments = new List<object>();
            arguments.Add(fixBootRequest);

            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // A unique GUID tag is made only for the WebPerformanceLoggerImplementation
                // logger; any other logger gets an empty tag, so its start and end marks are
                // matched by order alone.
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRrcRollbackManagement.FixBootable()");
                base.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Rollback.IRrcRollbackManagement", "FixBootable", arguments);
                performanceLogger.EndMark(tag);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRrcRollbackManagement.FixBootable()");
                base.ExecuteServiceCall<Replay.Agent.Contracts.Rollback.FixBootRequest>(uriTemplate.BindByName(this.Uri, parameters), fixBootRequest, "PUT");
                performanceLogger.EndMark(tag);
            }
        }

        public Task StartFixBootable(FixBootRequest fixBootRequest)
        {
            UriTemplate uriTemplate = new UriTemplate("fixBoot");
            NameValueCollection parameters = new NameValueCollection();
            List<object> arguments = new List<object>();
            arguments.Add(fixBootRequest);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRrcRollbackManagement.FixBootable()");
                var task = base.StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Rollback.IRrcRollbackManagement", "FixBootable", arguments);
                // EndMark runs after the call finishes, even on fault or cancel. The original task
                // is returned rather than the continuation, so a caller may see completion before
                // the mark is closed.
                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Rollback.IRrcRollbackManagement.FixBootable()");
                var task = base.StartExecuteServiceCall<Replay.Agent.Contracts.Rollback.FixBootRequest>(uriTemplate.BindByName(this.Uri, parameters), fixBootRequest, "PUT");
                task.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }
    }
}
