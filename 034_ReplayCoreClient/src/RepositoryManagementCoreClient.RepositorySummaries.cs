/*
 * Fetches four repository listings (replication-only DVM repositories, all-purpose DVM
 * repositories, repository summaries and DVM repository summaries), each in four forms: blocking,
 * task-returning, and both of those again with an ETag. Each method binds a fixed relative path
 * onto the client's base Uri and issues a GET. The plain and Start forms first check
 * DoInMemoryCalls and, when it is set, dispatch by contract interface name and operation name to
 * an in-memory call instead. The Cached forms do not check that flag. Every call is bracketed by
 * StartMark and EndMark on WebPerformanceLogger.Current, paired by a tag; in task forms EndMark
 * runs in a continuation.
 */
namespace Replay.Core.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Threading.Tasks;

    using WCFClientBase;

    using Profiling;

    using Replay.Core.Contracts.Repositories;

    public partial class RepositoryManagementCoreClient : ClientBase, IRepositoryManagementCoreClient
    {
        #region Interface methods

        #region GetReplicationOnlyDvmRepositories

        /// <summary>
        /// Blocking fetch of the replication-only DVM repositories. It uses the in-memory call when
        /// DoInMemoryCalls is set and the HTTP GET otherwise, timing either path under the same
        /// label.
        /// </summary>
        public RepositoryInfoCollection GetReplicationOnlyDvmRepositories()
        {
            
            // The template has no variables, so binding it only appends this path to the base Uri.
            var uriTemplate = new UriTemplate( "repositories/replicationOnlyDvmRepositories" );
            // Stays empty because the template declares no names to bind; BindByName then produces
            // the base address plus the literal path.
            var uriTemplateQueryParams = new NameValueCollection();
            // Empty argument list with capacity 0, handed to the in-memory dispatcher because the
            // contract operation takes no parameters.
            var serviceCallParameters = new List<object>( 0 );

            // When set, the call is resolved by interface and operation name inside the process,
            // and no URI is sent, even though the template was already built above.
            if ( DoInMemoryCalls )
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // A fresh Guid tag is made only for a WebPerformanceLoggerImplementation; any
                // other logger gets an empty tag. The same tag must reach EndMark so the two marks
                // pair up.
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                
                performanceLogger.StartMark( id, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetReplicationOnlyDvmRepositories()" );
                // The interface and operation strings here must match the contract names, since
                // they select the target of the in-memory call.
                var result = ExecuteInMemoryServiceCall<RepositoryInfoCollection>( "Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetReplicationOnlyDvmRepositories", serviceCallParameters );
                // There is no finally block, so if the call above throws, EndMark is not reached
                // and the exception propagates to the caller.
                performanceLogger.EndMark( id );
                return result;
                
            }

            var webPerformanceLogger = WebPerformanceLogger.Current;
            // Same tag rule as the in-memory branch, written with the condition negated: empty for
            // any logger other than WebPerformanceLoggerImplementation, a new Guid otherwise.
            var webPerformanceLoggerId = !(webPerformanceLogger is WebPerformanceLoggerImplementation) ? string.Empty : Guid.NewGuid().ToString();
            webPerformanceLogger.StartMark( webPerformanceLoggerId, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetReplicationOnlyDvmRepositories()" );
            // The bound URI is the client's base Uri plus the literal path. With an empty query
            // collection, no query string is added.
            var result2 = ExecuteServiceCall<RepositoryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET" );
            webPerformanceLogger.EndMark( webPerformanceLoggerId );
            return result2;
        }

        /// <summary>
        /// Task-returning form of the replication-only fetch. It returns the original task rather
        /// than the continuation, so a caller awaiting it can resume before EndMark has run.
        /// </summary>
        public Task<RepositoryInfoCollection> StartGetReplicationOnlyDvmRepositories()
        {
            
            var uriTemplate = new UriTemplate( "repositories/replicationOnlyDvmRepositories" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            if ( DoInMemoryCalls )
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                
                performanceLogger.StartMark( tag, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetReplicationOnlyDvmRepositories()" );
                var task = StartExecuteInMemoryServiceCall<RepositoryInfoCollection>( "Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetReplicationOnlyDvmRepositories", serviceCallParameters );
                // ContinueWith with no options runs whether the task completes, faults or is
                // cancelled, so the mark is closed in each case. The lambda captures tag so it
                // ends the mark it started.
                task.ContinueWith(t => { performanceLogger.EndMark( tag ); });
                return task;
                
            }

            var webPerformanceLogger = WebPerformanceLogger.Current;
            var webPerformanceLoggerId = !(webPerformanceLogger is WebPerformanceLoggerImplementation) ? string.Empty : Guid.NewGuid().ToString();
            webPerformanceLogger.StartMark( webPerformanceLoggerId, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetReplicationOnlyDvmRepositories()" );
            var task2 = StartExecuteServiceCall<RepositoryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET" );
            // The continuation closes the mark once the HTTP task finishes. Its own task is
            // discarded, and any exception stays on task2 for the caller to observe.
            task2.ContinueWith(t => { webPerformanceLogger.EndMark( webPerformanceLoggerId ); });
            return task2;
        }

        /// <summary>
        /// ETag form of the replication-only fetch. The caller passes the ETag it kept from an
        /// earlier response, and ExecuteServiceCall returns a CachedResponse wrapper instead of the
        /// bare collection.
        /// </summary>
        public CachedResponse<RepositoryInfoCollection> CachedGetReplicationOnlyDvmRepositories( string knownETag )
        {
            
            var uriTemplate = new UriTemplate( "repositories/replicationOnlyDvmRepositories" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            var performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            
            performanceLogger.StartMark( tag, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetReplicationOnlyDvmRepositories()" );
            // The third argument carries knownETag with the GET; this overload is what yields
            // CachedResponse rather than RepositoryInfoCollection.
            var response = ExecuteServiceCall<RepositoryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET", knownETag );
            performanceLogger.EndMark( tag );
            return response;
        }

        /// <summary>
        /// Task-returning ETag form. The performance mark stays open until the returned task
        /// settles.
        /// </summary>
        public Task<CachedResponse<RepositoryInfoCollection>> StartCachedGetReplicationOnlyDvmRepositories( string knownETag )
        {
            
            var uriTemplate = new UriTemplate( "repositories/replicationOnlyDvmRepositories" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            var performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            
            performanceLogger.StartMark( tag, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetReplicationOnlyDvmRepositories()" );
            var task = StartExecuteServiceCall<RepositoryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET", knownETag );
            // Closes the mark from the continuation, using the tag captured at start.
            task.ContinueWith(t => { performanceLogger.EndMark( tag ); });

            return task;
        }

        #endregion

        #region GetAllPurposeDvmRepositories

        /// <summary>
        /// Blocking fetch of the all-purpose DVM repositories. It has the same in-memory and HTTP
        /// branching as the replication-only fetch and differs only in path and operation name.
        /// </summary>
        public RepositoryInfoCollection GetAllPurposeDvmRepositories()
        {
            
            // Both this path and the operation name used for in-memory dispatch identify the
            // listing, and both must be changed together.
            var uriTemplate = new UriTemplate( "repositories/allPurposeDvmRepositories" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            if ( DoInMemoryCalls )
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                
                performanceLogger.StartMark( id, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetAllPurposeDvmRepositories()" );
                // Dispatches to the GetAllPurposeDvmRepositories operation of the
                // repository-management contract with no arguments.
                var result = ExecuteInMemoryServiceCall<RepositoryInfoCollection>( "Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetAllPurposeDvmRepositories", serviceCallParameters );
                performanceLogger.EndMark( id );
                return result;
                
            }

            var webPerformanceLogger = WebPerformanceLogger.Current;
            var webPerformanceLoggerId = !(webPerformanceLogger is WebPerformanceLoggerImplementation) ? string.Empty : Guid.NewGuid().ToString();
            webPerformanceLogger.StartMark( webPerformanceLoggerId, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetAllPurposeDvmRepositories()" );
            var result2 = ExecuteServiceCall<RepositoryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET" );
            webPerformanceLogger.EndMark( webPerformanceLoggerId );
            return result2;
        }

        /// <summary>
        /// Task form of the all-purpose fetch. EndMark is attached as a continuation on whichever
        /// task is returned.
        /// </summary>
        public Task<RepositoryInfoCollection> StartGetAllPurposeDvmRepositories()
        {
            
            var uriTemplate = new UriTemplate( "repositories/allPurposeDvmRepositories" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            if ( DoInMemoryCalls )
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                
                performanceLogger.StartMark( tag, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetAllPurposeDvmRepositories()" );
                var task = StartExecuteInMemoryServiceCall<RepositoryInfoCollection>( "Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetAllPurposeDvmRepositories", serviceCallParameters );
                // Ends the mark after the in-memory task settles, whatever its outcome.
                task.ContinueWith(t => { performanceLogger.EndMark( tag ); });
                return task;
                
            }

            var webPerformanceLogger = WebPerformanceLogger.Current;
            var webPerformanceLoggerId = !(webPerformanceLogger is WebPerformanceLoggerImplementation) ? string.Empty : Guid.NewGuid().ToString();
            webPerformanceLogger.StartMark( webPerformanceLoggerId, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetAllPurposeDvmRepositories()" );
            var task2 = StartExecuteServiceCall<RepositoryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET" );
            task2.ContinueWith(t => { webPerformanceLogger.EndMark( webPerformanceLoggerId ); });
            return task2;
        }

        /// <summary>
        /// ETag form of the all-purpose fetch. It always takes the HTTP path and returns whatever
        /// CachedResponse ExecuteServiceCall builds for the supplied ETag.
        /// </summary>
        public CachedResponse<RepositoryInfoCollection> CachedGetAllPurposeDvmRepositories( string knownETag )
        {
            
            var uriTemplate = new UriTemplate( "repositories/allPurposeDvmRepositories" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            var performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            
            performanceLogger.StartMark( tag, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetAllPurposeDvmRepositories()" );
            var response = ExecuteServiceCall<RepositoryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET", knownETag );
            performanceLogger.EndMark( tag );
            return response;
        }

        /// <summary>
        /// Task-returning ETag form of the all-purpose fetch. It has the same continuation-based
        /// timing as the other Start methods.
        /// </summary>
        public Task<CachedResponse<RepositoryInfoCollection>> StartCachedGetAllPurposeDvmRepositories( string knownETag )
        {
            
            var uriTemplate = new UriTemplate( "repositories/allPurposeDvmRepositories" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            var performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            
            performanceLogger.StartMark( tag, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetAllPurposeDvmRepositories()" );
            var task = StartExecuteServiceCall<RepositoryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET", knownETag );
            // Runs after the request task settles. It does not delay or alter the task the caller
            // receives.
            task.ContinueWith(t => { performanceLogger.EndMark( tag ); });

            return task;
        }

        #endregion

        #region GetRepositorySummaries

        /// <summary>
        /// Blocking summary fetch. It returns a ManagementMethodCallResult wrapping the collection
        /// rather than the bare collection, using the Wrapped call variants on both paths.
        /// </summary>
        public ManagementMethodCallResult<RepositorySummaryInfoCollection> GetRepositorySummaries()
        {
            
            var uriTemplate = new UriTemplate( "repositorySummaries" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            if ( DoInMemoryCalls )
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                
                performanceLogger.StartMark( id, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositorySummaries()" );
                // The Wrapped variant of the in-memory call produces the
                // ManagementMethodCallResult this method returns.
                var result = ExecuteInMemoryServiceCallWrapped<RepositorySummaryInfoCollection>( "Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositorySummaries", serviceCallParameters );
                performanceLogger.EndMark( id );
                return result;
                
            }

            var webPerformanceLogger = WebPerformanceLogger.Current;
            var webPerformanceLoggerId = !(webPerformanceLogger is WebPerformanceLoggerImplementation) ? string.Empty : Guid.NewGuid().ToString();
            webPerformanceLogger.StartMark( webPerformanceLoggerId, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositorySummaries()" );
            // The Wrapped variant of the HTTP call likewise returns ManagementMethodCallResult, so
            // both branches give the caller the same shape.
            var result2 = ExecuteServiceCallWrapped<RepositorySummaryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET" );
            webPerformanceLogger.EndMark( webPerformanceLoggerId );
            return result2;
        }

        /// <summary>
        /// Task form of the summary fetch. It uses the non-wrapped calls and so yields the bare
        /// RepositorySummaryInfoCollection, unlike the blocking form above.
        /// </summary>
        public Task<RepositorySummaryInfoCollection> StartGetRepositorySummaries()
        {
            
            var uriTemplate = new UriTemplate( "repositorySummaries" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            if ( DoInMemoryCalls )
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                
                performanceLogger.StartMark( tag, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositorySummaries()" );
                // Plain in-memory task call: the result is the collection itself, not a
                // ManagementMethodCallResult.
                var task = StartExecuteInMemoryServiceCall<RepositorySummaryInfoCollection>( "Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositorySummaries", serviceCallParameters );
                task.ContinueWith(t => { performanceLogger.EndMark( tag ); });
                return task;
                
            }

            var webPerformanceLogger = WebPerformanceLogger.Current;
            var webPerformanceLoggerId = !(webPerformanceLogger is WebPerformanceLoggerImplementation) ? string.Empty : Guid.NewGuid().ToString();
            webPerformanceLogger.StartMark( webPerformanceLoggerId, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositorySummaries()" );
            var task2 = StartExecuteServiceCall<RepositorySummaryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET" );
            task2.ContinueWith(t => { webPerformanceLogger.EndMark( webPerformanceLoggerId ); });
            return task2;
        }

        /// <summary>
        /// ETag form of the summary fetch. It returns CachedResponse of the bare collection,
        /// following the non-wrapped shape of the task form rather than the blocking one.
        /// </summary>
        public CachedResponse<RepositorySummaryInfoCollection> CachedGetRepositorySummaries( string knownETag )
        {
            
            var uriTemplate = new UriTemplate( "repositorySummaries" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            var performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            
            performanceLogger.StartMark( tag, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositorySummaries()" );
            // Sends knownETag with the GET to the repositorySummaries path bound onto the base
            // Uri.
            var response = ExecuteServiceCall<RepositorySummaryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET", knownETag );
            performanceLogger.EndMark( tag );
            return response;
        }

        /// <summary>
        /// Task-returning ETag form of the summary fetch. The mark ends in a continuation once the
        /// request settles.
        /// </summary>
        public Task<CachedResponse<RepositorySummaryInfoCollection>> StartCachedGetRepositorySummaries( string knownETag )
        {
            
            var uriTemplate = new UriTemplate( "repositorySummaries" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            var performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            
            performanceLogger.StartMark( tag, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositorySummaries()" );
            var task = StartExecuteServiceCall<RepositorySummaryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET", knownETag );
            task.ContinueWith(t => { performanceLogger.EndMark( tag ); });

            return task;
        }

        #endregion

        #region GetDvmRepositorySummaries

        /// <summary>
        /// Blocking fetch of DVM repository summaries. It returns the bare collection on both
        /// paths, unlike GetRepositorySummaries, which wraps its result.
        /// </summary>
        public RepositorySummaryInfoCollection GetDvmRepositorySummaries()
        {
            
            // The path is a single segment with the Dvm suffix appended, not nested under
            // repositorySummaries.
            var uriTemplate = new UriTemplate( "repositorySummariesDvm" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            if ( DoInMemoryCalls )
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var id = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                
                performanceLogger.StartMark( id, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetDvmRepositorySummaries()" );
                var result = ExecuteInMemoryServiceCall<RepositorySummaryInfoCollection>( "Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetDvmRepositorySummaries", serviceCallParameters );
                performanceLogger.EndMark( id );
                return result;
                
            }

            var webPerformanceLogger = WebPerformanceLogger.Current;
            var webPerformanceLoggerId = !(webPerformanceLogger is WebPerformanceLoggerImplementation) ? string.Empty : Guid.NewGuid().ToString();
            webPerformanceLogger.StartMark( webPerformanceLoggerId, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetDvmRepositorySummaries()" );
            var result2 = ExecuteServiceCall<RepositorySummaryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET" );
            webPerformanceLogger.EndMark( webPerformanceLoggerId );
            return result2;
        }

        /// <summary>
        /// Task form of the DVM summary fetch. It branches on DoInMemoryCalls like the other Start
        /// methods and returns the original task.
        /// </summary>
        public Task<RepositorySummaryInfoCollection> StartGetDvmRepositorySummaries()
        {
            
            var uriTemplate = new UriTemplate( "repositorySummariesDvm" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            if ( DoInMemoryCalls )
            {
                var performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                
                performanceLogger.StartMark( tag, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetDvmRepositorySummaries()" );
                var task = StartExecuteInMemoryServiceCall<RepositorySummaryInfoCollection>( "Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetDvmRepositorySummaries", serviceCallParameters );
                // Closes the timing mark when the in-memory task finishes, faults or is cancelled.
                task.ContinueWith(t => { performanceLogger.EndMark( tag ); });
                return task;
                
            }

            var webPerformanceLogger = WebPerformanceLogger.Current;
            var webPerformanceLoggerId = !(webPerformanceLogger is WebPerformanceLoggerImplementation) ? string.Empty : Guid.NewGuid().ToString();
            webPerformanceLogger.StartMark( webPerformanceLoggerId, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetDvmRepositorySummaries()" );
            var task2 = StartExecuteServiceCall<RepositorySummaryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET" );
            task2.ContinueWith(t => { webPerformanceLogger.EndMark( webPerformanceLoggerId ); });
            return task2;
        }

        /// <summary>
        /// ETag form of the DVM summary fetch. It skips the DoInMemoryCalls check and always
        /// performs the GET through ExecuteServiceCall.
        /// </summary>
        public CachedResponse<RepositorySummaryInfoCollection> CachedGetDvmRepositorySummaries( string knownETag )
        {
            
            var uriTemplate = new UriTemplate( "repositorySummariesDvm" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            var performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            
            performanceLogger.StartMark( tag, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetDvmRepositorySummaries()" );
            var response = ExecuteServiceCall<RepositorySummaryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET", knownETag );
            performanceLogger.EndMark( tag );
            return response;
        }

        /// <summary>
        /// Task-returning ETag form of the DVM summary fetch. The caller gets the request task
        /// itself, and timing ends independently in a continuation.
        /// </summary>
        public Task<CachedResponse<RepositorySummaryInfoCollection>> StartCachedGetDvmRepositorySummaries( string knownETag )
        {
            
            var uriTemplate = new UriTemplate( "repositorySummariesDvm" );
            var uriTemplateQueryParams = new NameValueCollection();
            var serviceCallParameters = new List<object>( 0 );

            var performanceLogger = WebPerformanceLogger.Current;
            string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
            
            performanceLogger.StartMark( tag, @"WCF", @"Replay.Core.Contracts.Repositories.IRepositoryManagement.GetDvmRepositorySummaries()" );
            var task = StartExecuteServiceCall<RepositorySummaryInfoCollection>( uriTemplate.BindByName( Uri, uriTemplateQueryParams ), "GET", knownETag );
            // The closure holds the logger and tag captured at start. A later change of
            // WebPerformanceLogger.Current does not affect which mark is ended.
            task.ContinueWith(t => { performanceLogger.EndMark( tag ); });

            return task;
        }

        #endregion

        #endregion
    }
}
