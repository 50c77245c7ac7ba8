/*
 * Exposes the agent's SQL Server management operations through a client rooted at the "sqlserver/"
 * address: reading the attachability check status, starting and cancelling an attachability check,
 * and testing a connection to a named instance. Each operation comes in a blocking and a
 * task-returning form, and the status read also has ETag-aware cached forms. A call either runs
 * the contract method in process, naming the interface and method and passing arguments as an
 * object list, or builds an address from a UriTemplate and sends GET, POST or DELETE. The
 * DoInMemoryCalls flag, fixed at construction, picks the path. Every call is wrapped in a
 * performance mark keyed by a per-call tag.
 */
using System;
using System.Diagnostics.Contracts;
using System.ServiceModel;
using Replay.Common.Contracts.Sql;
using Replay.Common.Contracts.Transfer;
using WCFClientBase;

namespace Replay.Agent.Client
{
    /// <summary>
    /// Relies on the base class for the address, the routing flags and the Execute/StartExecute
    /// helpers; this class only builds templates, argument lists and marks.
    /// </summary>
    public class SqlManagementAgentClient : ClientBase, ISqlManagementAgentClient
    {
        internal SqlManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "sqlserver/"))
        {
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Resets the connection for this client's "sqlserver/" address rather than for the agent
        /// root.
        /// </summary>
        public void ResetConnection()
        {
            ResetConnection(this.Uri);
        }
     
        /// <summary>
        /// Reads the current attachability check state. Both paths return the same contract type
        /// and need no arguments, so the template has no variables and the value list stays empty.
        /// </summary>
        public Replay.Common.Contracts.Sql.AttachabilityCheckStatus GetAttachabilityCheckStatus()
        {
            var _uriTemplate = new System.UriTemplate("attachabilityCheckStatus/");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            var _parameterValues = new System.Collections.Generic.List<object>();


            // In-process calls skip the address entirely and use only the interface and operation
            // names.
            if (DoInMemoryCalls)
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                // A unique GUID tag is made only for the concrete logger implementation; any other
                // logger gets an empty tag for both StartMark and EndMark.
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.GetAttachabilityCheckStatus()");
                try
                {
                   return ExecuteInMemoryServiceCall<Replay.Common.Contracts.Sql.AttachabilityCheckStatus>("Replay.Agent.Contracts.Sql.ISqlManagement", "GetAttachabilityCheckStatus", _parameterValues);
                }
                finally
                {
                    _performanceLogger.EndMark(_tag);
                }
            }

            else
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.GetAttachabilityCheckStatus()");
                try
                {
                  return ExecuteServiceCall<Replay.Common.Contracts.Sql.AttachabilityCheckStatus>(_uriTemplate.BindByName(this.Uri, _parameters), "GET");
                }
                finally
                {
                    _performanceLogger.EndMark(_tag);
                }
            }
        }

        /// <summary>
        /// The task returned is the call's own task. EndMark is attached with ContinueWith, which
        /// runs on any completion, but that continuation is not returned, so completion of the
        /// returned task does not imply the mark is closed.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Common.Contracts.Sql.AttachabilityCheckStatus> StartGetAttachabilityCheckStatus()
        {
            var _uriTemplate = new System.UriTemplate("attachabilityCheckStatus/");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            var _parameterValues = new System.Collections.Generic.List<object>();
            
            if (DoInMemoryCalls)
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.GetAttachabilityCheckStatus()");
              var _task = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Sql.AttachabilityCheckStatus>("Replay.Agent.Contracts.Sql.ISqlManagement", "GetAttachabilityCheckStatus", _parameterValues);
                _task.ContinueWith(t =>
                {
                    _performanceLogger.EndMark(_tag);
                });
                return _task;
            }
            else
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.GetAttachabilityCheckStatus()");

           var _task = StartExecuteServiceCall<Replay.Common.Contracts.Sql.AttachabilityCheckStatus>(_uriTemplate.BindByName(this.Uri, _parameters), "GET");
                _task.ContinueWith(t =>
                {
                    _performanceLogger.EndMark(_tag);
                });
                return _task;
            }
        }
     
        /// <summary>
        /// Always goes over HTTP whatever DoInMemoryCalls says; knownETag is forwarded so the base
        /// helper can report the result as a CachedResponse.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Common.Contracts.Sql.AttachabilityCheckStatus> CachedGetAttachabilityCheckStatus(string knownETag)
        {
            var _uriTemplate = new System.UriTemplate("attachabilityCheckStatus/");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            var _parameterValues = new System.Collections.Generic.List<object>();


            
            var _performanceLogger = Profiling.WebPerformanceLogger.Current;
            var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.GetAttachabilityCheckStatus()");
            try
            {
               return ExecuteServiceCall<Replay.Common.Contracts.Sql.AttachabilityCheckStatus>(_uriTemplate.BindByName(this.Uri, _parameters), "GET", knownETag);
            }
            finally
            {
                _performanceLogger.EndMark(_tag);
            }
        }

        /// <summary>
        /// Task form of CachedGetAttachabilityCheckStatus, again HTTP only, with the mark closed in
        /// an unawaited continuation.
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.Sql.AttachabilityCheckStatus>> StartCachedGetAttachabilityCheckStatus(string knownETag)
        {
            var _uriTemplate = new System.UriTemplate("attachabilityCheckStatus/");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            var _parameterValues = new System.Collections.Generic.List<object>();

            
            var _performanceLogger = Profiling.WebPerformanceLogger.Current;
            var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.GetAttachabilityCheckStatus()");

           var _task = StartExecuteServiceCall<Replay.Common.Contracts.Sql.AttachabilityCheckStatus>(_uriTemplate.BindByName(this.Uri, _parameters), "GET", knownETag);
            _task.ContinueWith(t =>
            {
                _performanceLogger.EndMark(_tag);
            });
            return _task;
        }
     
        /// <summary>
        /// Starts the check with no reply value. The same request object reaches the service either
        /// as the only in-process argument or as the POST body.
        /// </summary>
        public void StartAttachabilityCheck(Replay.Agent.Contracts.Sql.AttachabilityCheckRequest attachabilityCheckRequest)
        {
            var _uriTemplate = new System.UriTemplate("startAttachabilityCheck/");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            var _parameterValues = new System.Collections.Generic.List<object>();
            // The in-process path uses this list; the HTTP path ignores it and sends
            // attachabilityCheckRequest directly as the body.
            _parameterValues.Add(attachabilityCheckRequest);

            if (DoInMemoryCalls)
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.StartAttachabilityCheck()");
                try
                {
                     // Uses the non-generic in-process helper, since the operation returns
                     // nothing.
                     ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Sql.ISqlManagement", "StartAttachabilityCheck", _parameterValues);
              }
                finally
                {
                    _performanceLogger.EndMark(_tag);
                }
            }
            else
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.StartAttachabilityCheck()");
                try
                {
                     // The type argument here is the request body type, not a response type; the
                     // address is .../sqlserver/startAttachabilityCheck/.
                     ExecuteServiceCall<Replay.Agent.Contracts.Sql.AttachabilityCheckRequest>(_uriTemplate.BindByName(this.Uri, _parameters), attachabilityCheckRequest, "POST");
               }
                finally
                {
                    _performanceLogger.EndMark(_tag);
                }
           }
        }

        /// <summary>
        /// The doubled "Start" prefix marks the task-returning form of StartAttachabilityCheck, and
        /// the routing and body handling are the same as in the blocking form.
        /// </summary>
        public System.Threading.Tasks.Task StartStartAttachabilityCheck(Replay.Agent.Contracts.Sql.AttachabilityCheckRequest attachabilityCheckRequest)
        {
            var _uriTemplate = new System.UriTemplate("startAttachabilityCheck/");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            var _parameterValues = new System.Collections.Generic.List<object>();
            _parameterValues.Add(attachabilityCheckRequest);

            if (DoInMemoryCalls)
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.StartAttachabilityCheck()");
              // Non-generic in-process start, so the returned task carries no result.
              var _task =  StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Sql.ISqlManagement", "StartAttachabilityCheck", _parameterValues);
                _task.ContinueWith(t =>
                {
                    _performanceLogger.EndMark(_tag);
                });
                return _task;
           }
            else
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.StartAttachabilityCheck()");

           // POSTs the request as the body; the returned task is the call's own, and EndMark runs
           // separately after it completes.
           var _task = StartExecuteServiceCall<Replay.Agent.Contracts.Sql.AttachabilityCheckRequest>(_uriTemplate.BindByName(this.Uri, _parameters), attachabilityCheckRequest, "POST");
                _task.ContinueWith(t =>
                {
                    _performanceLogger.EndMark(_tag);
                });
                return _task;
            }
        }
     
        /// <summary>
        /// Takes no arguments, and over HTTP it sends DELETE to the client's base address itself
        /// rather than to a named sub-path.
        /// </summary>
        public void CancelAttachabilityCheck()
        {
            var _uriTemplate = new System.UriTemplate("");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            var _parameterValues = new System.Collections.Generic.List<object>();


            if (DoInMemoryCalls)
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.CancelAttachabilityCheck()");
                try
                {
                     ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Sql.ISqlManagement", "CancelAttachabilityCheck", _parameterValues);
                 }
                finally
                {
                    _performanceLogger.EndMark(_tag);
                }
            }

            else
            {

                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.CancelAttachabilityCheck()");
                try
                {
                     // Non-generic helper with no body, since DELETE here carries neither a
                     // payload nor a reply.
                     ExecuteServiceCall(_uriTemplate.BindByName(this.Uri, _parameters), "DELETE");
                }
                finally
                {
                    _performanceLogger.EndMark(_tag);
                }
            }
        }

        /// <summary>
        /// Task form of CancelAttachabilityCheck, with the same empty template and the same DELETE
        /// on the base address.
        /// </summary>
        public System.Threading.Tasks.Task StartCancelAttachabilityCheck()
        {
            var _uriTemplate = new System.UriTemplate("");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            var _parameterValues = new System.Collections.Generic.List<object>();

            if (DoInMemoryCalls)
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.CancelAttachabilityCheck()");
              var _task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Sql.ISqlManagement", "CancelAttachabilityCheck", _parameterValues);
                _task.ContinueWith(t =>
                {
                    _performanceLogger.EndMark(_tag);
                });
                return _task;
            }
            else
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.CancelAttachabilityCheck()");

           // The EndMark continuation is attached to this task but not returned with it.
           var _task = StartExecuteServiceCall(_uriTemplate.BindByName(this.Uri, _parameters), "DELETE");
                _task.ContinueWith(t =>
                {
                    _performanceLogger.EndMark(_tag);
                });
                return _task;
            }
        }
     
        /// <summary>
        /// Tests connectivity to one SQL instance. The instance name travels in the address path
        /// over HTTP and as the first in-process argument; the connection parameters are the POST
        /// body or the second argument.
        /// </summary>
        public void TestSqlConnection(string instanceName, Replay.Common.Contracts.Sql.ConnectionParameters connectionParameters)
        {
            // The {instanceName} variable is filled from _parameters by BindByName, giving e.g.
            // .../sqlserver/testSqlConnection/<encoded name>.
            var _uriTemplate = new System.UriTemplate("testSqlConnection/{instanceName}");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            // The name is passed through ParameterEncoder before it goes into the path; the
            // in-process list below keeps the raw, unencoded value.
            _parameters.Add("instanceName", ParameterEncoder.Encode(instanceName));
            var _parameterValues = new System.Collections.Generic.List<object>();
            // In-process arguments are added in the method's declaration order, instanceName first
            // and connectionParameters second.
            _parameterValues.Add(instanceName);
            _parameterValues.Add(connectionParameters);

            if (DoInMemoryCalls)
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.TestSqlConnection()");
                try
                {
                     ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Sql.ISqlManagement", "TestSqlConnection", _parameterValues);
                 }
                finally
                {
                    _performanceLogger.EndMark(_tag);
                }
            }

            else
            {

                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.TestSqlConnection()");
                try
                {
                     // Only connectionParameters is serialized as the body; instanceName reaches
                     // the service solely through the bound path.
                     ExecuteServiceCall<Replay.Common.Contracts.Sql.ConnectionParameters>(_uriTemplate.BindByName(this.Uri, _parameters), connectionParameters, "POST");
                }
                finally
                {
                    _performanceLogger.EndMark(_tag);
                }
            }
        }

        /// <summary>
        /// Task form of TestSqlConnection, which encodes the name into the path and builds the same
        /// two-argument in-process list.
        /// </summary>
        public System.Threading.Tasks.Task StartTestSqlConnection(string instanceName, Replay.Common.Contracts.Sql.ConnectionParameters connectionParameters)
        {
            var _uriTemplate = new System.UriTemplate("testSqlConnection/{instanceName}");
            var _parameters = new System.Collections.Specialized.NameValueCollection();
            _parameters.Add("instanceName", ParameterEncoder.Encode(instanceName));
            var _parameterValues = new System.Collections.Generic.List<object>();
            _parameterValues.Add(instanceName);
            _parameterValues.Add(connectionParameters);

            if (DoInMemoryCalls)
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.TestSqlConnection()");
              // Non-generic in-process start; its task is returned as is, with the EndMark
              // continuation attached separately.
              var _task = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Sql.ISqlManagement", "TestSqlConnection", _parameterValues);
                _task.ContinueWith(t =>
                {
                    _performanceLogger.EndMark(_tag);
                });
                return _task;
            }
            else
            {
                var _performanceLogger = Profiling.WebPerformanceLogger.Current;
                var _tag = _performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                _performanceLogger.StartMark(_tag, "WCF", "Replay.Agent.Contracts.Sql.ISqlManagement.TestSqlConnection()");

           // POSTs connectionParameters to the encoded instance path, and the mark closes after
           // the task completes, by a continuation the caller does not await.
           var _task = StartExecuteServiceCall<Replay.Common.Contracts.Sql.ConnectionParameters>(_uriTemplate.BindByName(this.Uri, _parameters), connectionParameters, "POST");
                _task.ContinueWith(t =>
                {
                    _performanceLogger.EndMark(_tag);
                });
                return _task;
            }
        }

    }
}
