/*
 * Client for operations on driver change logs, keyed by volume: switching logging on and off,
 * listing a volume's log files, and deleting one log file. Every operation has a blocking form and
 * a Start form that returns a Task, and listing also has two forms that carry a known ETag. Each
 * method first builds two argument shapes: encoded values keyed by placeholder name for the HTTP
 * route, and raw values in parameter order for the in-memory route. It then picks one route by
 * DoInMemoryCalls and brackets the call with a StartMark/EndMark pair on the current performance
 * logger. The "driverchangelogs/" prefix is fixed once in the constructor, and every template
 * resolves beneath it.
 */
namespace Replay.Agent.Client
{
    public class DriverChangeLogsManagementAgentClient : WCFClientBase.ClientBase, Replay.Agent.Client.IDriverChangeLogsManagementAgentClient
    {
        
        /// <summary>
        /// new Uri(uri, "driverchangelogs/") follows relative resolution. A base ending /agent/
        /// gives /agent/driverchangelogs/, while a base ending /agent gives /driverchangelogs/,
        /// dropping the last segment.
        /// </summary>
        internal DriverChangeLogsManagementAgentClient(WCFClientBase.IClientAuthentication clientProxy, System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : 
                base(clientProxy, new System.Uri(uri, "driverchangelogs/"))
        {
            // Both switches are stored before any call. Only DoInMemoryCalls is read in this
            // class, where it chooses the route in every method except the two cached listing
            // forms.
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
        /// <summary>
        /// Resets using the suffixed address held in this.Uri, the same address every template here
        /// is bound against.
        /// </summary>
        public void ResetConnection()
        {
            this.ResetConnection(this.Uri);
        }
        /// <summary>
        ///  Start to log IO requests during volume playback.
        /// </summary>
        public void EnableVolumeLogging(string volumeName)
        {
            // volumeName fills the first path segment. If the encoded volume name is written V,
            // the request goes to driverchangelogs/V/enablelogging under the client base.
            System.UriTemplate uriTemplate = new System.UriTemplate("{volumeName}/enablelogging");
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            // The value is encoded only for the URI and is stored under the exact placeholder
            // name, because BindByName matches template variables by name.
            pathParameters.Add("volumeName", WCFClientBase.ParameterEncoder.Encode(volumeName));
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(1);
            // The in-memory route receives the raw, unencoded volumeName, so the two routes see
            // the argument in different forms.
            parameterValues.Add(volumeName);
            // The flag is read on every call. Both routes share the argument preparation above,
            // and only the dispatch differs.
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                // A Guid tag is generated only when the current logger is the concrete
                // implementation; otherwise the tag is empty, and StartMark and EndMark are still
                // called with it.
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.EnableVolumeLogging()");
                // Void dispatch by contract interface name and method name; these strings and the
                // argument list are all that identify the operation on this route.
                this.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement", "EnableVolumeLogging", parameterValues);
                performanceLogger.EndMark(tag);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.EnableVolumeLogging()");
                // POST with no body argument: the volume travels only in the bound path.
                this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, pathParameters), "POST");
                performanceLogger.EndMark(tag);
            }
        }
        /// <summary>
        ///  Start to log IO requests during volume playback.
        /// </summary>
        public System.Threading.Tasks.Task StartEnableVolumeLogging(string volumeName)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("{volumeName}/enablelogging");
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            pathParameters.Add("volumeName", WCFClientBase.ParameterEncoder.Encode(volumeName));
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(1);
            parameterValues.Add(volumeName);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.EnableVolumeLogging()");

                // The task is returned as soon as the call starts; StartMark has already run, so
                // the mark covers the asynchronous work.
                System.Threading.Tasks.Task task = this.StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement", "EnableVolumeLogging", parameterValues);
                // The continuation runs on completion in any state, including fault or
                // cancellation, so EndMark is reached each time. The caller holds the original
                // task, so awaiting it does not wait for this continuation.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.EnableVolumeLogging()");

                // HTTP form of the same start: POST to the bound enablelogging path, timed by the
                // same continuation pattern.
                System.Threading.Tasks.Task task = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, pathParameters), "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        /// <summary>
        ///  Stop logging.
        /// </summary>
        public void DisableVolumeLogging(string volumeName)
        {
            // Differs from enabling only in the final segment, disablelogging; with encoded volume
            // V the address is driverchangelogs/V/disablelogging.
            System.UriTemplate uriTemplate = new System.UriTemplate("{volumeName}/disablelogging");
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            pathParameters.Add("volumeName", WCFClientBase.ParameterEncoder.Encode(volumeName));
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(1);
            parameterValues.Add(volumeName);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.DisableVolumeLogging()");
                // Same dispatch shape as enabling, naming the DisableVolumeLogging operation
                // instead.
                this.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement", "DisableVolumeLogging", parameterValues);
                performanceLogger.EndMark(tag);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.DisableVolumeLogging()");
                // Also a POST, so the path segment alone tells the server whether to enable or
                // disable.
                this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, pathParameters), "POST");
                performanceLogger.EndMark(tag);
            }
        }
        /// <summary>
        ///  Stop logging.
        /// </summary>
        public System.Threading.Tasks.Task StartDisableVolumeLogging(string volumeName)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("{volumeName}/disablelogging");
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            pathParameters.Add("volumeName", WCFClientBase.ParameterEncoder.Encode(volumeName));
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(1);
            parameterValues.Add(volumeName);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.DisableVolumeLogging()");

                // Task form of the in-memory disable call, returned before the work finishes.
                System.Threading.Tasks.Task task = this.StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement", "DisableVolumeLogging", parameterValues);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.DisableVolumeLogging()");

                // HTTP form of the asynchronous disable call; EndMark is chained on the next line,
                // as in the other Start methods.
                System.Threading.Tasks.Task task = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, pathParameters), "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        /// <summary>
        ///  Get a list of the available log files for a volume.
        /// </summary>
        public Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection EnumerateDriverChangeLogs(string volumeName)
        {
            // The trailing slash makes the listing address driverchangelogs/V/. That differs from
            // the delete address driverchangelogs/V/F, which adds a second segment for the file.
            System.UriTemplate uriTemplate = new System.UriTemplate("{volumeName}/");
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            pathParameters.Add("volumeName", WCFClientBase.ParameterEncoder.Encode(volumeName));
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(1);
            // One argument, so capacity 1 matches the count.
            parameterValues.Add(volumeName);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.EnumerateDriverChangeLogs()");
                Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection response;
                // Typed in-memory call; the result is returned to the caller as a
                // ChangeLogsCollection with no further handling here.
                response = this.ExecuteInMemoryServiceCall<Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection>("Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement", "EnumerateDriverChangeLogs", parameterValues);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.EnumerateDriverChangeLogs()");
                Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection response;
                // GET on driverchangelogs/V/, with the base call typed to return a
                // ChangeLogsCollection.
                response = this.ExecuteServiceCall<Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection>(uriTemplate.BindByName(this.Uri, pathParameters), "GET");
                performanceLogger.EndMark(tag);
                return response;
            }
        }
        /// <summary>
        ///  Get a list of the available log files for a volume.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection> StartEnumerateDriverChangeLogs(string volumeName)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("{volumeName}/");
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            pathParameters.Add("volumeName", WCFClientBase.ParameterEncoder.Encode(volumeName));
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(1);
            parameterValues.Add(volumeName);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.EnumerateDriverChangeLogs()");

                // Typed task for the in-memory listing, returned while the call may still be
                // running.
                System.Threading.Tasks.Task<Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection> task = this.StartExecuteInMemoryServiceCall<Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection>("Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement", "EnumerateDriverChangeLogs", parameterValues);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.EnumerateDriverChangeLogs()");

                // HTTP listing started as a task; the caller reads the ChangeLogsCollection from
                // the task once it completes.
                System.Threading.Tasks.Task<Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection> task = this.StartExecuteServiceCall<Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection>(uriTemplate.BindByName(this.Uri, pathParameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        /// <summary>
        ///  Get a list of the available log files for a volume, using If-None-Match header to reduce the number of bytes transferred.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection> CachedEnumerateDriverChangeLogs(string volumeName, string knownETag)
        {
            // Same address as the uncached listing; only the known ETag sets this request apart.
            System.UriTemplate uriTemplate = new System.UriTemplate("{volumeName}/");
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            pathParameters.Add("volumeName", WCFClientBase.ParameterEncoder.Encode(volumeName));
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(1);
            parameterValues.Add(volumeName);
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
            // The label is identical to the uncached listing's, so profiling marks do not separate
            // cached from uncached listing.
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.EnumerateDriverChangeLogs()");
            WCFClientBase.CachedResponse<Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection> response;
            // There is no DoInMemoryCalls branch: this always issues an HTTP GET, hands knownETag
            // to the base, and returns the result wrapped in CachedResponse.
            response = this.ExecuteServiceCall<Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection>(uriTemplate.BindByName(this.Uri, pathParameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return response;
        }
        /// <summary>
        ///  Get a list of the available log files for a volume, using If-None-Match header to reduce the number of bytes transferred.
        /// </summary>
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection>> StartCachedEnumerateDriverChangeLogs(string volumeName, string knownETag)
        {
            // Same address construction as the blocking cached listing.
            System.UriTemplate uriTemplate = new System.UriTemplate("{volumeName}/");
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            pathParameters.Add("volumeName", WCFClientBase.ParameterEncoder.Encode(volumeName));
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(1);
            parameterValues.Add(volumeName);
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.EnumerateDriverChangeLogs()");
            // The HTTP route is used even when DoInMemoryCalls is set, as in
            // CachedEnumerateDriverChangeLogs.
            System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection>> task = this.StartExecuteServiceCall<Replay.Agent.Contracts.DriverChangeLogs.ChangeLogsCollection>(uriTemplate.BindByName(this.Uri, pathParameters), "GET", knownETag);
            // EndMark runs after the task completes in any state; the caller's task is the
            // original, not this continuation.
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
        /// <summary>
        ///  Delete a specific change log file.
        /// </summary>
        public void DeleteDriverChangeLogFile(string volumeName, string changeLogFile)
        {
            // Two placeholders: with encoded values V and F, the request goes to
            // driverchangelogs/V/F.
            System.UriTemplate uriTemplate = new System.UriTemplate("{volumeName}/{changeLogFile}");
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            pathParameters.Add("volumeName", WCFClientBase.ParameterEncoder.Encode(volumeName));
            // Each value is encoded on its own and stored under its own placeholder name, so the
            // two segments are bound independently.
            pathParameters.Add("changeLogFile", WCFClientBase.ParameterEncoder.Encode(changeLogFile));
            // Capacity 2 for two arguments, added in the method's own parameter order: volumeName,
            // then changeLogFile.
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(2);
            parameterValues.Add(volumeName);
            parameterValues.Add(changeLogFile);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.DeleteDriverChangeLogFile()");
                // Void in-memory dispatch that receives both raw strings.
                this.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement", "DeleteDriverChangeLogFile", parameterValues);
                performanceLogger.EndMark(tag);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.DeleteDriverChangeLogFile()");
                // DELETE on the two-segment address; nothing is returned to the caller.
                this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, pathParameters), "DELETE");
                performanceLogger.EndMark(tag);
            }
        }
        /// <summary>
        ///  Delete a specific change log file.
        /// </summary>
        public System.Threading.Tasks.Task StartDeleteDriverChangeLogFile(string volumeName, string changeLogFile)
        {
            System.UriTemplate uriTemplate = new System.UriTemplate("{volumeName}/{changeLogFile}");
            System.Collections.Specialized.NameValueCollection pathParameters = new System.Collections.Specialized.NameValueCollection();
            pathParameters.Add("volumeName", WCFClientBase.ParameterEncoder.Encode(volumeName));
            pathParameters.Add("changeLogFile", WCFClientBase.ParameterEncoder.Encode(changeLogFile));
            System.Collections.Generic.List<object> parameterValues = new System.Collections.Generic.List<object>(2);
            parameterValues.Add(volumeName);
            parameterValues.Add(changeLogFile);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.DeleteDriverChangeLogFile()");

                // Task form of the in-memory delete, returned before the deletion finishes.
                System.Threading.Tasks.Task task = this.StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement", "DeleteDriverChangeLogFile", parameterValues);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.DriverChangeLogs.IDriverChangeLogsManagement.DeleteDriverChangeLogFile()");

                // HTTP DELETE started as a task; completion is followed by EndMark through the
                // continuation on the next line.
                System.Threading.Tasks.Task task = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, pathParameters), "DELETE");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
    }
}
