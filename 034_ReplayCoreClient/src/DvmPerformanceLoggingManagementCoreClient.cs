#pragma warning disable 1591

namespace Replay.Core.Client {
    
    /// <summary>
    /// Description for DvmPerformanceLoggingManagement
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class DvmPerformanceLoggingManagementCoreClient : WCFClientBase.ClientBase, IDvmPerformanceLoggingManagementCoreClient {

        /// <summary>
        /// This is the constructor of the DvmPerformanceLoggingManagement client class.
        /// </summary>
        /// <param name="clientProxy">A web requests proxy that handles the authentication.</param>
        /// <param name="uri">The base URI.</param>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "doInMemoryCalls", Justification = "Bug is fixed in later version")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "includeTimestampIntoRequest", Justification = "Bug is fixed in later version")]
        internal DvmPerformanceLoggingManagementCoreClient(WCFClientBase.IClientAuthentication clientProxy, global::System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : 
                base(clientProxy, new global::System.Uri(uri, "dvmPerformanceLogging/")) {
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Reset the HTTP connection.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public void ResetConnection() {
            ResetConnection(this.Uri);
        }

        /// <summary>Returns the performance logger settings</summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingInfo GetSettings() {
            global::System.UriTemplate uriTemplate = new global::System.UriTemplate("settings");
            global::System.Collections.Specialized.NameValueCollection uriParameters = new global::System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameterList = new System.Collections.Generic.List<object>(0);
            if (DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var markTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty; // For slow http logger avoid the guid generation
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement.GetSettings()");
                var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingInfo>("Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement", "GetSettings", parameterList);
                performanceLogger.EndMark(markTag);
                return result;
            } else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var markTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty; // For slow http logger avoid the guid generation
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement.GetSettings()");
                var result = ExecuteServiceCall<Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingInfo>(uriTemplate.BindByName(this.Uri, uriParameters), "GET");
                performanceLogger.EndMark(markTag);
                return result;
            }
        }

#if !OPTIMIZED_MONO_COMPILED // Task returning non blocking methods are not callable by mono aot compile so far (Causes crash at startup)
        /// <summary>Returns the performance logger settings (asynchronously).</summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public System.Threading.Tasks.Task<Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingInfo> StartGetSettings() {
            global::System.UriTemplate uriTemplate = new global::System.UriTemplate("settings");
            global::System.Collections.Specialized.NameValueCollection uriParameters = new global::System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameterList = new System.Collections.Generic.List<object>(0);
            if (DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var markTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty; // For slow http logger avoid the guid generation
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement.GetSettings()");
                var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingInfo>("Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement", "GetSettings", parameterList);
                 task.ContinueWith(t => performanceLogger.EndMark(markTag));
                return task;
            } else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var markTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty; // For slow http logger avoid the guid generation
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement.GetSettings()");
                var task = StartExecuteServiceCall<Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingInfo>(uriTemplate.BindByName(this.Uri, uriParameters), "GET");
                 task.ContinueWith(t => performanceLogger.EndMark(markTag));
                return task;
            }
        }
#endif

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public WCFClientBase.CachedResponse<Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingInfo> CachedGetSettings(string knownETag) {
            global::System.UriTemplate uriTemplate = new global::System.UriTemplate("settings");
            global::System.Collections.Specialized.NameValueCollection uriParameters = new global::System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameterList = new System.Collections.Generic.List<object>(0);
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var markTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty; // For slow http logger avoid the guid generation
            performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement.GetSettings()");
            var result = ExecuteServiceCall<Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingInfo>(uriTemplate.BindByName(this.Uri, uriParameters), "GET", knownETag);
            performanceLogger.EndMark(markTag);
            return result;
        }

#if !OPTIMIZED_MONO_COMPILED // Task returning non blocking methods are not callable by mono aot compile so far (Causes crash at startup)
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingInfo>> StartCachedGetSettings(string knownETag) {
            global::System.UriTemplate uriTemplate = new global::System.UriTemplate("settings");
            global::System.Collections.Specialized.NameValueCollection uriParameters = new global::System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameterList = new System.Collections.Generic.List<object>(0);
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var markTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty; // For slow http logger avoid the guid generation
            performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement.GetSettings()");
            var task = StartExecuteServiceCall<Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingInfo>(uriTemplate.BindByName(this.Uri, uriParameters), "GET", knownETag);
             task.ContinueWith(t => performanceLogger.EndMark(markTag));
            return task;
        }
#endif

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public void UpdateSettings(Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingDescriptor settings) {
            global::System.UriTemplate uriTemplate = new global::System.UriTemplate("settings");
            global::System.Collections.Specialized.NameValueCollection uriParameters = new global::System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameterList = new System.Collections.Generic.List<object>(1);
            parameterList.Add(settings);
            if (DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var markTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty; // For slow http logger avoid the guid generation
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement.UpdateSettings()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement", "UpdateSettings", parameterList);
                performanceLogger.EndMark(markTag);
            } else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var markTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty; // For slow http logger avoid the guid generation
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement.UpdateSettings()");
                ExecuteServiceCall<Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingDescriptor>(uriTemplate.BindByName(this.Uri, uriParameters), settings, "PUT");
                performanceLogger.EndMark(markTag);
            }
        }

#if !OPTIMIZED_MONO_COMPILED // Task returning non blocking methods are not callable by mono aot compile so far (Causes crash at startup)
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public System.Threading.Tasks.Task StartUpdateSettings(Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingDescriptor settings) {
            global::System.UriTemplate uriTemplate = new global::System.UriTemplate("settings");
            global::System.Collections.Specialized.NameValueCollection uriParameters = new global::System.Collections.Specialized.NameValueCollection();
            System.Collections.Generic.List<object> parameterList = new System.Collections.Generic.List<object>(1);
            parameterList.Add(settings);
            if (DoInMemoryCalls) {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var markTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty; // For slow http logger avoid the guid generation
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement.UpdateSettings()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement", "UpdateSettings", parameterList);
                 task.ContinueWith(t => performanceLogger.EndMark(markTag));
                return task;
            } else {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var markTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty; // For slow http logger avoid the guid generation
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.DedupeVolumeManager.IDvmPerformanceLoggingManagement.UpdateSettings()");
                var task = StartExecuteServiceCall<Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingDescriptor>(uriTemplate.BindByName(this.Uri, uriParameters), settings, "PUT");
                 task.ContinueWith(t => performanceLogger.EndMark(markTag));
                return task;
            }
        }
#endif
    }
}
#pragma warning restore 1591
