/*
 * Sends repository management requests (directory updates, integrity and repository checks,
 * file-specification and credential verification, file-specification and path updates, write-cache
 * policy changes) either to an in-process service or over HTTP. Every method builds a relative URI
 * template, a name/value collection for its path placeholders and an ordered argument list. It
 * then branches on DoInMemoryCalls. The in-memory branch passes the interface name, the operation
 * name and the argument list. The HTTP branch binds the template against Uri and sends one body
 * object with PUT or POST. Each call is bracketed by StartMark and EndMark on
 * WebPerformanceLogger.Current: methods without the Start prefix block and close the mark inline,
 * while Start methods return the call's task and close the mark in a continuation.
 */
using System.Collections.Specialized;
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Profiling;
using System.Collections.Generic;
using System;
namespace Replay.Core.Client
{
    public partial class RepositoryManagementCoreClient : WCFClientBase.ClientBase, Replay.Core.Client.IRepositoryManagementCoreClient
    {
    #region Methods
    
        // based on request template UpdateRepositoriesDirectories
        public global::System.Threading.Tasks.Task StartUpdateRepositoriesDirectories(Replay.Core.Contracts.CoreConfigurationBackupRestore.RepositoriesUpdateDirectories directories)
        {
            // The template is relative; BindByName resolves it against the client's Uri base
            // address, so only the part after the base appears here.
            var request_template = new System.UriTemplate(""+@"repositories/updateDirectories"+"");
            // Stays empty because this template has no placeholders, but BindByName still needs a
            // collection as its argument.
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            // Holds the arguments for the in-memory dispatch, in parameter order. The HTTP branch
            // ignores this list and sends directories directly as the body.
            var request_metadata = new List<object>();
            request_metadata.Add(directories);
            // DoInMemoryCalls is read on every call, so the transport is chosen per request rather
            // than once per client.
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                // A new Guid is created only when the current logger is a
                // WebPerformanceLoggerImplementation, so StartMark and EndMark for this call share
                // one unique tag. Any other logger receives String.Empty and no Guid is generated.
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                // The label names the contract operation and is identical in both branches, so
                // in-memory and HTTP calls are marked under the same text.
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.UpdateRepositoriesDirectories()");
                // Dispatch is by interface-name and operation-name strings plus the argument list;
                // no URI or HTTP verb is involved on this path.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "UpdateRepositoriesDirectories", request_metadata);
                // ContinueWith without options runs once the task ends in any state, so the mark
                // is closed on success, fault or cancellation alike. TaskScheduler.Current is the
                // scheduler of the task running this code if there is one, otherwise the default
                // scheduler.
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                // Returns the original task rather than the continuation. Callers therefore
                // observe its fault or cancellation directly, and EndMark may still be pending
                // when their await resumes.
                return task;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.UpdateRepositoriesDirectories()");
                // Sends a PUT to repositories/updateDirectories under Uri with directories as the
                // only body; this branch uses the parameter itself, not request_metadata.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.CoreConfigurationBackupRestore.RepositoriesUpdateDirectories>(request_template.BindByName(Uri, request_queryParameters), directories, "PUT");
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                return task;
            }
        }
    
        // based on request template CheckRepositoryIntegrity
        public void CheckRepositoryIntegrity(Replay.Core.Contracts.Repositories.CheckRepositoryIntegrityJobRequest checkRequest)
        {
            // Uses the same route as StartCheckRepositoryIntegrity below; this variant blocks
            // until the call returns.
            var request_template = new System.UriTemplate(""+@"repositories/checkRepositoryIntegrity"+"");
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            var request_metadata = new List<object>();
            request_metadata.Add(checkRequest);
            // Both branches repeat the same logger setup so that only the dispatch call differs
            // between them.
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CheckRepositoryIntegrity()");
                // This is a blocking dispatch with no task involved, so the mark is closed inline
                // as soon as it returns.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "CheckRepositoryIntegrity", request_metadata);
                // EndMark is reached only when the call returns normally. An exception from the
                // call propagates to the caller without passing this line.
                logger.EndMark(tag);
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CheckRepositoryIntegrity()");
                // Sends a POST, unlike the directory update above, which uses PUT. checkRequest is
                // the whole body, and no path values are bound because the collection is empty.
                ExecuteServiceCall<Replay.Core.Contracts.Repositories.CheckRepositoryIntegrityJobRequest>(request_template.BindByName(Uri, request_queryParameters), checkRequest, "POST");
                logger.EndMark(tag);
            }
        }
    
        // based on request template CheckRepositoryIntegrity
        public global::System.Threading.Tasks.Task StartCheckRepositoryIntegrity(Replay.Core.Contracts.Repositories.CheckRepositoryIntegrityJobRequest checkRequest)
        {
            // Task-returning form of CheckRepositoryIntegrity: the route, verb and body match, and
            // only when EndMark runs differs.
            var request_template = new System.UriTemplate(""+@"repositories/checkRepositoryIntegrity"+"");
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            var request_metadata = new List<object>();
            request_metadata.Add(checkRequest);
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CheckRepositoryIntegrity()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "CheckRepositoryIntegrity", request_metadata);
                // EndMark waits for the task instead of running inline, so the marked span covers
                // the whole asynchronous call, not just its start.
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                return task;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CheckRepositoryIntegrity()");
                // The task from StartExecuteServiceCall is the one handed back, so awaiting it
                // waits for the POST, not for the logging continuation.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.Repositories.CheckRepositoryIntegrityJobRequest>(request_template.BindByName(Uri, request_queryParameters), checkRequest, "POST");
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                return task;
            }
        }
    
        // based on request template VerifyNetworkCredentials
        public void VerifyNetworkCredentials(Replay.Core.Contracts.Repositories.RepositoryFilesSpecification filesSpecification)
        {
            // The whole RepositoryFilesSpecification is the request. The route has no
            // placeholders, so the parameter collection stays empty.
            var request_template = new System.UriTemplate(""+@"repositories/verifyNetworkCredentials"+"");
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            var request_metadata = new List<object>();
            request_metadata.Add(filesSpecification);
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyNetworkCredentials()");
                // The interface and operation name strings are the only routing information this
                // branch passes with the arguments, and they mirror the label given to StartMark.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "VerifyNetworkCredentials", request_metadata);
                logger.EndMark(tag);
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyNetworkCredentials()");
                // POSTs filesSpecification as the body. VerifyFileSpecifications at the end of
                // this class posts the same type to a different route.
                ExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryFilesSpecification>(request_template.BindByName(Uri, request_queryParameters), filesSpecification, "POST");
                logger.EndMark(tag);
            }
        }
    
        // based on request template VerifyNetworkCredentials
        public global::System.Threading.Tasks.Task StartVerifyNetworkCredentials(Replay.Core.Contracts.Repositories.RepositoryFilesSpecification filesSpecification)
        {
            // Asynchronous counterpart of VerifyNetworkCredentials, with the same route, verb and
            // body.
            var request_template = new System.UriTemplate(""+@"repositories/verifyNetworkCredentials"+"");
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            var request_metadata = new List<object>();
            request_metadata.Add(filesSpecification);
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyNetworkCredentials()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "VerifyNetworkCredentials", request_metadata);
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                return task;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyNetworkCredentials()");
                // As in the other Start methods, the continuation is attached after the call has
                // already begun, and its result is not part of what the caller receives.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryFilesSpecification>(request_template.BindByName(Uri, request_queryParameters), filesSpecification, "POST");
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                return task;
            }
        }
    
        // based on request template SetRepositoryFileSpecification
        public void SetRepositoryFileSpecification(string repositoryId, string repositoryFileId, Replay.Core.Contracts.Repositories.RepositoryFileSpecification spec)
        {
            // The first template with placeholders: {repositoryId} and {repositoryFileId} are
            // filled by name from request_queryParameters when BindByName runs.
            var request_template = new System.UriTemplate(""+@"repositories/{repositoryId}/file/{repositoryFileId}"+"");
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            // Values pass through ParameterEncoder.Encode before binding, and the keys are matched
            // to the placeholder names. For example, encoded values a and b bind to Uri followed
            // by repositories/a/file/b.
            request_queryParameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
            request_queryParameters.Add("repositoryFileId", WCFClientBase.ParameterEncoder.Encode(repositoryFileId));
            // The in-memory branch receives the raw, unencoded ids followed by spec, three entries
            // in parameter order. The HTTP branch carries the ids only in the URI.
            var request_metadata = new List<object>();
            request_metadata.Add(repositoryId);
            request_metadata.Add(repositoryFileId);
            request_metadata.Add(spec);
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetRepositoryFileSpecification()");
                // Only the in-memory path sees repositoryId and repositoryFileId as separate
                // arguments; no encoding is applied to them here.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "SetRepositoryFileSpecification", request_metadata);
                logger.EndMark(tag);
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetRepositoryFileSpecification()");
                // PUTs spec as the only body; repositoryId and repositoryFileId reach the service
                // solely through the bound path.
                ExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryFileSpecification>(request_template.BindByName(Uri, request_queryParameters), spec, "PUT");
                logger.EndMark(tag);
            }
        }
    
        // based on request template SetRepositoryFileSpecification
        public global::System.Threading.Tasks.Task StartSetRepositoryFileSpecification(string repositoryId, string repositoryFileId, Replay.Core.Contracts.Repositories.RepositoryFileSpecification spec)
        {
            // The template and encoding match SetRepositoryFileSpecification above, so a route
            // change has to be made in both methods.
            var request_template = new System.UriTemplate(""+@"repositories/{repositoryId}/file/{repositoryFileId}"+"");
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            request_queryParameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
            request_queryParameters.Add("repositoryFileId", WCFClientBase.ParameterEncoder.Encode(repositoryFileId));
            var request_metadata = new List<object>();
            request_metadata.Add(repositoryId);
            request_metadata.Add(repositoryFileId);
            request_metadata.Add(spec);
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetRepositoryFileSpecification()");
                // Dispatches the same three-entry list as the blocking variant, but returns at
                // once with the pending task.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "SetRepositoryFileSpecification", request_metadata);
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                return task;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetRepositoryFileSpecification()");
                // Binding happens before the request starts. Any problem filling the placeholders
                // surfaces here synchronously, before a task exists or the continuation is
                // attached.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryFileSpecification>(request_template.BindByName(Uri, request_queryParameters), spec, "PUT");
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                return task;
            }
        }
    
        // based on request template FixRepositoryPath
        public void FixRepositoryPath(string repositoryId, string repositoryFileId, Replay.Core.Contracts.Repositories.RepositoryFileSpecification spec)
        {
            // Differs from SetRepositoryFileSpecification only by the fixPath segment and the
            // operation name. For example, encoded ids a and b give repositories/fixPath/a/file/b
            // under Uri.
            var request_template = new System.UriTemplate(""+@"repositories/fixPath/{repositoryId}/file/{repositoryFileId}"+"");
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            request_queryParameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
            request_queryParameters.Add("repositoryFileId", WCFClientBase.ParameterEncoder.Encode(repositoryFileId));
            var request_metadata = new List<object>();
            request_metadata.Add(repositoryId);
            request_metadata.Add(repositoryFileId);
            request_metadata.Add(spec);
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.FixRepositoryPath()");
                // The same three arguments go to the FixRepositoryPath operation rather than
                // SetRepositoryFileSpecification, so only the operation name tells the two apart
                // in memory.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "FixRepositoryPath", request_metadata);
                logger.EndMark(tag);
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.FixRepositoryPath()");
                // Uses the same verb and body type as SetRepositoryFileSpecification; only the
                // fixPath segment distinguishes the two HTTP requests.
                ExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryFileSpecification>(request_template.BindByName(Uri, request_queryParameters), spec, "PUT");
                logger.EndMark(tag);
            }
        }
    
        // based on request template FixRepositoryPath
        public global::System.Threading.Tasks.Task StartFixRepositoryPath(string repositoryId, string repositoryFileId, Replay.Core.Contracts.Repositories.RepositoryFileSpecification spec)
        {
            // Asynchronous form of FixRepositoryPath; template, encoding and metadata order are
            // kept identical to it.
            var request_template = new System.UriTemplate(""+@"repositories/fixPath/{repositoryId}/file/{repositoryFileId}"+"");
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            request_queryParameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
            request_queryParameters.Add("repositoryFileId", WCFClientBase.ParameterEncoder.Encode(repositoryFileId));
            var request_metadata = new List<object>();
            request_metadata.Add(repositoryId);
            request_metadata.Add(repositoryFileId);
            request_metadata.Add(spec);
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.FixRepositoryPath()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "FixRepositoryPath", request_metadata);
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                return task;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.FixRepositoryPath()");
                // The continuation closes the FixRepositoryPath mark whether the PUT succeeds or
                // fails.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryFileSpecification>(request_template.BindByName(Uri, request_queryParameters), spec, "PUT");
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                return task;
            }
        }
    
        // based on request template CheckRepository
        public void CheckRepository(Replay.Core.Contracts.Repositories.CheckRepositoryRequest checkRequest)
        {
            // The route repositories/check is distinct from repositories/checkRepositoryIntegrity,
            // and the body type is CheckRepositoryRequest rather than
            // CheckRepositoryIntegrityJobRequest.
            var request_template = new System.UriTemplate(""+@"repositories/check"+"");
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            var request_metadata = new List<object>();
            request_metadata.Add(checkRequest);
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CheckRepository()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "CheckRepository", request_metadata);
                logger.EndMark(tag);
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CheckRepository()");
                // POSTs checkRequest as the body with an empty parameter collection, so the bound
                // URI is simply repositories/check under Uri.
                ExecuteServiceCall<Replay.Core.Contracts.Repositories.CheckRepositoryRequest>(request_template.BindByName(Uri, request_queryParameters), checkRequest, "POST");
                logger.EndMark(tag);
            }
        }
    
        // based on request template CheckRepository
        public global::System.Threading.Tasks.Task StartCheckRepository(Replay.Core.Contracts.Repositories.CheckRepositoryRequest checkRequest)
        {
            // Asynchronous form of CheckRepository, with the same route, verb and single-entry
            // metadata.
            var request_template = new System.UriTemplate(""+@"repositories/check"+"");
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            var request_metadata = new List<object>();
            request_metadata.Add(checkRequest);
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CheckRepository()");
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "CheckRepository", request_metadata);
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                return task;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CheckRepository()");
                // The task returned is the POST itself; the EndMark continuation hangs off it
                // unobserved.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.Repositories.CheckRepositoryRequest>(request_template.BindByName(Uri, request_queryParameters), checkRequest, "POST");
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                return task;
            }
        }
    
        // based on request template UpdateWriteCachePolicy
        public void UpdateWriteCachePolicy(string repositoryId, Replay.Core.Contracts.Repositories.RepositoryUpdateWriteCachingPolicies cachingPolicies)
        {
            // The template has a single placeholder: repositoryId travels only in the path and the
            // policies object only in the body.
            var request_template = new System.UriTemplate(""+@"repositories/{repositoryId}/writePolicy"+"");
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            // The encoded id fills {repositoryId}; for an encoded value r the address becomes Uri
            // followed by repositories/r/writePolicy.
            request_queryParameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
            var request_metadata = new List<object>();
            request_metadata.Add(repositoryId);
            // Two metadata entries, the id then the policies, matching the parameter order for the
            // in-memory dispatch.
            request_metadata.Add(cachingPolicies);
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.UpdateWriteCachePolicy()");
                // The in-memory call gets the unencoded repositoryId, since encoding applies only
                // to the parameter collection used for the URI.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "UpdateWriteCachePolicy", request_metadata);
                logger.EndMark(tag);
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.UpdateWriteCachePolicy()");
                // PUT, like the other update-style calls in this class; the policies object is the
                // whole body.
                ExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryUpdateWriteCachingPolicies>(request_template.BindByName(Uri, request_queryParameters), cachingPolicies, "PUT");
                logger.EndMark(tag);
            }
        }
    
        // based on request template UpdateWriteCachePolicy
        public global::System.Threading.Tasks.Task StartUpdateWriteCachePolicy(string repositoryId, Replay.Core.Contracts.Repositories.RepositoryUpdateWriteCachingPolicies cachingPolicies)
        {
            // Asynchronous form of UpdateWriteCachePolicy, with the same single placeholder and
            // body.
            var request_template = new System.UriTemplate(""+@"repositories/{repositoryId}/writePolicy"+"");
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            request_queryParameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
            var request_metadata = new List<object>();
            request_metadata.Add(repositoryId);
            request_metadata.Add(cachingPolicies);
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.UpdateWriteCachePolicy()");
                // The mark stays open until this task completes, however long the in-memory
                // operation runs.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "UpdateWriteCachePolicy", request_metadata);
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                return task;
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.UpdateWriteCachePolicy()");
                // The continuation runs after the PUT ends in any state and only calls EndMark; it
                // does not change the returned task's outcome.
                var task = StartExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryUpdateWriteCachingPolicies>(request_template.BindByName(Uri, request_queryParameters), cachingPolicies, "PUT");
                task.ContinueWith(t => logger.EndMark(tag),
                    TaskScheduler.Current);
                return task;
            }
        }
    
        // based on request template VerifyFileSpecifications
        public void VerifyFileSpecifications(Replay.Core.Contracts.Repositories.RepositoryFilesSpecification filesSpecification)
        {
            // The route has no placeholders; filesSpecification is the whole request, the same
            // type VerifyNetworkCredentials sends to its own route.
            var request_template = new System.UriTemplate(""+@"repositories/verifyFileSpecifications"+"");
            var request_queryParameters = new System.Collections.Specialized.NameValueCollection();
            var request_metadata = new List<object>();
            request_metadata.Add(filesSpecification);
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyFileSpecifications()");
                // The blocking in-memory dispatch selects the operation by the name
                // VerifyFileSpecifications.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "VerifyFileSpecifications", request_metadata);
                logger.EndMark(tag);
            }
            else
            {
                var logger = WebPerformanceLogger.Current;
                var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyFileSpecifications()");
                // POSTs the specification set; a failure propagates to the caller without reaching
                // EndMark.
                ExecuteServiceCall<Replay.Core.Contracts.Repositories.RepositoryFilesSpecification>(request_template.BindByName(Uri, request_queryParameters), filesSpecification, "POST");
                logger.EndMark(tag);
            }
        }
        #endregion
    }
}
