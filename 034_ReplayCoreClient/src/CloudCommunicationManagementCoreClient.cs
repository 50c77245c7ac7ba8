/*
 * Client for the cloud communication management service that reads and writes a
 * CloudCommunicationConfiguration. Every operation either dispatches in memory, naming the
 * contract interface and method as strings and passing an argument list, or binds a UriTemplate
 * against the service URI and sends a GET or POST through the base class. Each call is bracketed
 * by StartMark and EndMark on the current web performance logger under a per-call tag. The
 * asynchronous variants close the mark in a continuation. The ETag-based cached variants take the
 * HTTP path whatever DoInMemoryCalls is set to.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Core.Contracts.CloudCommunication;
using WCFClientBase;

namespace Replay.Core.Client
{
    public class CloudCommunicationManagementCoreClient : ClientBase, ICloudCommunicationManagementCoreClient
    {
        internal CloudCommunicationManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base( clientProxy, new Uri( uri, @"cloudCommunicationManagement/" ) )
        {
            // These two flags are set once here and never changed in this class. DoInMemoryCalls
            // picks the dispatch path in every non-cached operation below.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
        
        public void ResetConnection()
        {
            // Passes this client's own Uri, which is the combined service address, instead of the
            // caller's original base address.
            ResetConnection( Uri );
        }
        
        public CloudCommunicationConfiguration GetCloudCommunicationConfiguration( )
        {
            var operationTemplate = new UriTemplate( @"cloudCommunicationConfiguration" );
            var parameters = new NameValueCollection();
            // This holds the arguments for in-memory dispatch. It stays empty here because the
            // getter takes no parameters.
            var queryParameters = new List<Object>();

            
            if ( DoInMemoryCalls ) {
                var performanceLogger = Profiling.WebPerformanceLogger.Current;

                // Only a WebPerformanceLoggerImplementation gets a fresh GUID per call. That keeps
                // concurrent calls from sharing a tag, so each EndMark closes the StartMark with
                // the same tag. Other logger types get string.Empty.
                string performanceLogTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark( performanceLogTag, "WCF", "Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement.GetCloudCommunicationConfiguration()");
            
                // The operation is found by the contract's full interface name and the method name
                // as string literals. Renaming either on the contract means updating these
                // literals, along with the label passed to StartMark.
                var response = ExecuteInMemoryServiceCall<CloudCommunicationConfiguration>( @"Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement", @"GetCloudCommunicationConfiguration", queryParameters );
            
                performanceLogger.EndMark( performanceLogTag );
            
                return response;
            } else {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;

                string performanceLogTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark( performanceLogTag, "WCF", "Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement.GetCloudCommunicationConfiguration()");

                // This is the remote path: a GET on the bound URI, typed to deserialize into
                // CloudCommunicationConfiguration.
                var response = ExecuteServiceCall<CloudCommunicationConfiguration>( operationTemplate.BindByName( Uri, parameters ), @"GET" );
                    
                performanceLogger.EndMark( performanceLogTag );

                return response;
            }

        }
        
        /// <summary>
        /// This mirrors GetCloudCommunicationConfiguration but returns the running task instead of
        /// blocking. It still starts the performance mark before the call begins.
        /// </summary>
        public Task<CloudCommunicationConfiguration> StartGetCloudCommunicationConfiguration()
        {
            var operationTemplate = new UriTemplate( @"cloudCommunicationConfiguration" );
            var parameters = new NameValueCollection();
            var queryParameters = new List<Object>();
            if (DoInMemoryCalls) {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;

                string performanceLogTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark( performanceLogTag, "WCF", "Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement.GetCloudCommunicationConfiguration()");

                Task<CloudCommunicationConfiguration> task = StartExecuteInMemoryServiceCall<CloudCommunicationConfiguration>( @"Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement", @"GetCloudCommunicationConfiguration", queryParameters );

                // The continuation runs whenever the task finishes, whether it succeeds, faults or
                // is cancelled. The original task is returned, not the continuation, so callers do
                // not wait for EndMark.
                task.ContinueWith( (Task<CloudCommunicationConfiguration> t) => performanceLogger.EndMark( performanceLogTag ) );

                return task;
            } else {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;

                string performanceLogTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark( performanceLogTag, "WCF", "Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement.GetCloudCommunicationConfiguration()");

                Task<CloudCommunicationConfiguration> task = StartExecuteServiceCall<CloudCommunicationConfiguration>( operationTemplate.BindByName( Uri, parameters ), @"GET" );
                task.ContinueWith( (Task<CloudCommunicationConfiguration> t) => performanceLogger.EndMark( performanceLogTag ) );

                return task;
            }
        }
                
        /// <summary>
        /// Unlike the plain getter there is no in-memory branch. The known ETag always goes to the
        /// HTTP call, and the result comes back wrapped in a CachedResponse rather than as a bare
        /// configuration.
        /// </summary>
        public CachedResponse<CloudCommunicationConfiguration> CachedGetCloudCommunicationConfiguration( string knownETag )
        {
            var operationTemplate = new UriTemplate( @"cloudCommunicationConfiguration" );
            var parameters = new NameValueCollection();
            var queryParameters = new List<Object>();
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;

            string performanceLogTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark( performanceLogTag, "WCF", "Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement.GetCloudCommunicationConfiguration()");

            // The ETag overload of ExecuteServiceCall returns CachedResponse<T>. The type argument
            // names only the payload type.
            var response = ExecuteServiceCall<CloudCommunicationConfiguration>( operationTemplate.BindByName( Uri, parameters ), @"GET", knownETag);
            performanceLogger.EndMark( performanceLogTag );

            return response;
        }
        
        /// <summary>
        /// This is the asynchronous form of CachedGetCloudCommunicationConfiguration. Like the
        /// synchronous form, it always uses the HTTP path.
        /// </summary>
        public Task<CachedResponse<CloudCommunicationConfiguration>> StartCachedGetCloudCommunicationConfiguration( string knownETag )
        {
            var operationTemplate = new UriTemplate( @"cloudCommunicationConfiguration" );
            var parameters = new NameValueCollection();
            var queryParameters = new List<Object>();
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;

            string performanceLogTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark( performanceLogTag, "WCF", "Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement.GetCloudCommunicationConfiguration()");

            // The generic argument is the payload type. The ETag overload yields
            // Task<CachedResponse<CloudCommunicationConfiguration>>, which matches the declared
            // return type.
            Task<CachedResponse<CloudCommunicationConfiguration>> task = StartExecuteServiceCall<CloudCommunicationConfiguration>( operationTemplate.BindByName( Uri, parameters ), @"GET", knownETag );
            // The lambda's parameter type must match the task's full CachedResponse type for this
            // ContinueWith overload to bind.
            task.ContinueWith( (Task<CachedResponse<CloudCommunicationConfiguration>> t) => performanceLogger.EndMark( performanceLogTag ) );

            return task;
        }

        public void SetCloudCommunicationConfiguration( CloudCommunicationConfiguration cloudCommunicationConfiguration )
        {
            var operationTemplate = new UriTemplate( @"cloudCommunicationConfiguration" );
            var parameters = new NameValueCollection();
            var queryParameters = new List<Object>();

            // In-memory dispatch passes these values positionally, so their order must match the
            // contract method's parameter order. The single configuration argument is the only
            // entry.
            queryParameters.Add( cloudCommunicationConfiguration );
            if ( DoInMemoryCalls ) {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;

                string performanceLogTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark( performanceLogTag, "WCF", "Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement.SetCloudCommunicationConfiguration()");

                // This uses the non-generic in-memory call because the set operation returns
                // nothing.
                ExecuteInMemoryServiceCall( @"Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement", @"SetCloudCommunicationConfiguration", queryParameters );
            
                performanceLogger.EndMark( performanceLogTag );
            } else {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;

                string performanceLogTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark( performanceLogTag, "WCF", "Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement.SetCloudCommunicationConfiguration()");

                // The configuration is sent as the POST body. The call is typed with
                // CloudCommunicationConfiguration, but its return value is discarded, so the
                // method returns void.
                ExecuteServiceCall<CloudCommunicationConfiguration>( operationTemplate.BindByName( Uri, parameters ), cloudCommunicationConfiguration, @"POST" );
                    
                performanceLogger.EndMark( performanceLogTag );
            }
        }
        
        /// <summary>
        /// This is the asynchronous counterpart of SetCloudCommunicationConfiguration, with the
        /// same in-memory and HTTP branches.
        /// </summary>
        public Task StartSetCloudCommunicationConfiguration( CloudCommunicationConfiguration cloudCommunicationConfiguration )
        {
            var operationTemplate = new UriTemplate( @"cloudCommunicationConfiguration" );
            var parameters = new NameValueCollection();
            var queryParameters = new List<Object>();
            queryParameters.Add( cloudCommunicationConfiguration );
            if (DoInMemoryCalls) {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;

                string performanceLogTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark( performanceLogTag, "WCF", "Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement.SetCloudCommunicationConfiguration()");

                // The non-generic StartExecuteInMemoryServiceCall yields a plain Task, matching
                // the void contract method.
                Task task = StartExecuteInMemoryServiceCall( @"Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement", @"SetCloudCommunicationConfiguration", queryParameters );

                task.ContinueWith( (Task t) => performanceLogger.EndMark( performanceLogTag ) );

                return task;
            } else {
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;

                string performanceLogTag = performanceLogger is Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark( performanceLogTag, "WCF", "Replay.Core.Contracts.CloudCommunication.ICloudCommunicationManagement.SetCloudCommunicationConfiguration()");

                // The typed task from the POST is held as a plain Task, so callers see completion
                // only, not the returned configuration.
                Task task = StartExecuteServiceCall<CloudCommunicationConfiguration>( operationTemplate.BindByName( Uri, parameters ), cloudCommunicationConfiguration, @"POST" );
                task.ContinueWith( (Task t) => performanceLogger.EndMark( performanceLogTag ) );

                return task;
            }
        }
                
    }
}
