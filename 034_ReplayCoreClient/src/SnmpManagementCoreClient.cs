/*
 * Reads and writes the SNMP service configuration at the "settings" path. GetConfiguration comes
 * in blocking, task-returning and ETag-cached forms, and SetConfiguration in blocking and
 * task-returning forms. Each method brackets its call with a WebPerformanceLogger
 * StartMark/EndMark pair under the contract-method label. Blocking calls end the mark inline and
 * task calls end it through a continuation. The DoInMemoryCalls flag from the constructor chooses
 * between in-memory dispatch by interface and operation name and HTTP, where reads use GET and
 * writes use PUT on the same bound URI. The cached reads ignore the flag and always go over HTTP.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

using Microsoft.Http.Headers;

using Replay.Core.Contracts.Snmp;
using Replay.Profiling;

using WCFClientBase;

namespace Replay.Core.Client
    {
    public class SnmpManagementCoreClient : ClientBase, ISnmpManagementCoreClient
        {
        
        /// <summary>
        /// "snmp/" is resolved against the given uri with standard relative rules, so a base
        /// lacking a trailing slash has its last segment replaced rather than extended.
        /// </summary>
        internal SnmpManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "snmp/"))
            {
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
            }

        
        /// <summary>
        /// Delegates to the base class's ResetConnection overload, passing this client's endpoint
        /// Uri.
        /// </summary>
        public void ResetConnection()
            {
            ResetConnection(this.Uri);
            }
        

        public SnmpServiceConfiguration GetConfiguration(
            )
            {        
            // "settings" has no template variables, so the empty uriParameters binds it unchanged.
            // Reads and writes share this path and differ only in HTTP method.
            UriTemplate uriTemplate = new UriTemplate("settings");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> arguments = new List<object>();

            if (this.DoInMemoryCalls == true)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                // A GUID is generated only for the concrete WebPerformanceLoggerImplementation, so
                // StartMark and EndMark can be paired by that id. Other loggers receive
                // String.Empty.
                string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.Snmp.ISnmpManagement.GetConfiguration()");

                // The interface and operation names are plain strings, so they must be kept in
                // step with the contract by hand.
                SnmpServiceConfiguration result = ExecuteInMemoryServiceCall<SnmpServiceConfiguration>(
                    "Replay.Core.Contracts.Snmp.ISnmpManagement",
                    "GetConfiguration",
                    arguments);
                webPerformanceLogger.EndMark(logId);

                return result;
                }
            else
                {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.Snmp.ISnmpManagement.GetConfiguration()");

                // The HTTP read issues a GET with SnmpServiceConfiguration as the result type.
                SnmpServiceConfiguration result = ExecuteServiceCall<SnmpServiceConfiguration>(uriTemplate.BindByName(base.Uri, uriParameters), "GET");
                webPerformanceLogger.EndMark(logId);

                return result;
                }
            }

        
        /// <summary>
        /// Routes like GetConfiguration but returns the call's task unawaited.
        /// </summary>
        public Task<SnmpServiceConfiguration> StartGetConfiguration(
            )
            {        
            UriTemplate uriTemplate = new UriTemplate("settings");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> arguments = new List<object>();

            if (this.DoInMemoryCalls == true)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.Snmp.ISnmpManagement.GetConfiguration()");

                Task<SnmpServiceConfiguration> task = StartExecuteInMemoryServiceCall<SnmpServiceConfiguration>(
                    "Replay.Core.Contracts.Snmp.ISnmpManagement",
                    "GetConfiguration",
                    arguments);
                // Captures the logger read at call time, so EndMark reaches the instance that
                // started the mark. With default options the continuation fires on success, fault
                // or cancellation alike.
                task.ContinueWith(t => webPerformanceLogger.EndMark(logId));

                // Returns the service task itself, not the continuation, so a caller sees the
                // call's own outcome and is not delayed by EndMark.
                return task;
                }
            else 
                {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.Snmp.ISnmpManagement.GetConfiguration()");

                Task<SnmpServiceConfiguration> task = StartExecuteServiceCall<SnmpServiceConfiguration>(uriTemplate.BindByName(base.Uri, uriParameters), "GET");
                task.ContinueWith(t => webPerformanceLogger.EndMark(logId));

                return task;
                }
            }
                    
        
        /// <summary>
        /// Always uses HTTP whatever DoInMemoryCalls holds. knownETag goes to the
        /// ExecuteServiceCall overload that yields a CachedResponse wrapper around
        /// SnmpServiceConfiguration.
        /// </summary>
        public CachedResponse<SnmpServiceConfiguration> CachedGetConfiguration(
            string knownETag
            )
            {        
            UriTemplate uriTemplate = new UriTemplate("settings");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> arguments = new List<object>();

            WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
            string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.Snmp.ISnmpManagement.GetConfiguration()");

            CachedResponse<SnmpServiceConfiguration> response = ExecuteServiceCall<SnmpServiceConfiguration>(uriTemplate.BindByName(base.Uri, uriParameters), "GET", knownETag);
            webPerformanceLogger.EndMark(logId);

            return response;
            }

        
        /// <summary>
        /// Task form of CachedGetConfiguration. It is HTTP-only as well, and its mark is closed by
        /// a captured-logger continuation.
        /// </summary>
        public Task<CachedResponse<SnmpServiceConfiguration>> StartCachedGetConfiguration(
            string knownETag
            )
            {        
            UriTemplate uriTemplate = new UriTemplate("settings");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> arguments = new List<object>();

            WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
            string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
            webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.Snmp.ISnmpManagement.GetConfiguration()");

            Task<CachedResponse<SnmpServiceConfiguration>> task = StartExecuteServiceCall<SnmpServiceConfiguration>(uriTemplate.BindByName(base.Uri, uriParameters), "GET", knownETag);
            task.ContinueWith(t => webPerformanceLogger.EndMark(logId));

            return task;
            }
        

        /// <summary>
        /// Sends a new configuration and returns nothing. In both branches any value the underlying
        /// call yields is discarded.
        /// </summary>
        public void SetConfiguration(
            SnmpServiceConfiguration configuration
            )
            {        
            UriTemplate uriTemplate = new UriTemplate("settings");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> arguments = new List<object>();
            // Only the in-memory branch reads this list. The HTTP branch passes configuration to
            // ExecuteServiceCall directly.
            arguments.Add(configuration);

            if (this.DoInMemoryCalls == true)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                // The label differs from the reads', so writes to "settings" are marked separately
                // from reads of the same path.
                webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.Snmp.ISnmpManagement.SetConfiguration()");

                // The non-generic in-memory overload is used because the caller expects no result.
                ExecuteInMemoryServiceCall(
                    "Replay.Core.Contracts.Snmp.ISnmpManagement",
                    "SetConfiguration",
                    arguments);
                webPerformanceLogger.EndMark(logId);
                }
            else
                {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.Snmp.ISnmpManagement.SetConfiguration()");

                // The write goes to the same bound "settings" URI as the reads, but with "PUT" and
                // configuration as the payload argument. SnmpServiceConfiguration is the generic
                // type argument even though the result is discarded.
                ExecuteServiceCall<SnmpServiceConfiguration>(uriTemplate.BindByName(base.Uri, uriParameters), configuration, "PUT");
                webPerformanceLogger.EndMark(logId);
                }
            }
    
        /// <summary>
        /// Task form of SetConfiguration. Whichever branch runs, callers receive a plain Task and
        /// so cannot read any value the write might produce.
        /// </summary>
        public Task StartSetConfiguration(
            SnmpServiceConfiguration configuration
            )
            {        
            UriTemplate uriTemplate = new UriTemplate("settings");
            NameValueCollection uriParameters = new NameValueCollection();
            List<object> arguments = new List<object>();
            arguments.Add(configuration);

            if (this.DoInMemoryCalls == true)
            {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.Snmp.ISnmpManagement.SetConfiguration()");

                Task task = StartExecuteInMemoryServiceCall(
                    "Replay.Core.Contracts.Snmp.ISnmpManagement",
                    "SetConfiguration",
                    arguments);
                // As in the reads, the logger captured at call time ends the mark after the task
                // finishes, whatever its outcome.
                task.ContinueWith(t => webPerformanceLogger.EndMark(logId));

                return task;
                }
            else
                {
                WebPerformanceLogger webPerformanceLogger = WebPerformanceLogger.Current;
                string logId = webPerformanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                webPerformanceLogger.StartMark(logId, "WCF", "Replay.Core.Contracts.Snmp.ISnmpManagement.SetConfiguration()");

                // The generic StartExecuteServiceCall result is held as a plain Task, which drops
                // its result type. The returned task is the service task, not the EndMark
                // continuation.
                Task task = StartExecuteServiceCall<SnmpServiceConfiguration>(uriTemplate.BindByName(base.Uri, uriParameters), configuration, "PUT");
                task.ContinueWith(t => webPerformanceLogger.EndMark(logId));

                return task;
                }
            }

        }}
