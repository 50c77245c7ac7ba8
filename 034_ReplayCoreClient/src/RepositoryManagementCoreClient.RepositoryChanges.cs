#region Using Directives

using System;
using System.Collections.Specialized;
using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Core.Contracts.DeferredDelete;
using Replay.Core.Contracts.Repositories;
using WCFClientBase;

#endregion

namespace Replay.Core.Client
{
    /// <summary>
    /// Client for the Replay Core Repository Management WCF service that exposes the external REST requests.
    /// </summary>
    public partial class RepositoryManagementCoreClient : ClientBase, IRepositoryManagementCoreClient
    {
        /// <summary>
        /// Starts a conditional GET for a repository's deferred-delete statistics and returns the
        /// task that carries the cached response. There is no in-memory branch, so this always goes
        /// over REST even when DoInMemoryCalls is set. knownETag is passed to the base call so the
        /// server can answer against the version the caller already holds.
        /// </summary>
        public Task<CachedResponse<DeferredDeleteStatistics>> StartCachedGetRepositoryDeferredDeleteStatisticsById(string id, string knownETag)
        {
            // The placeholder name "id" must match the key added to uriParams below, or BindByName
            // has nothing to fill it with.
            var uriTemplate = new UriTemplate("repositories/{id}/deferredDelete");
            var uriParams = new NameValueCollection();
            // The id is encoded before it is bound into the path, the same way every other path
            // value in this class is.
            uriParams.Add("id", ParameterEncoder.Encode(id));
            var arguments = new System.Collections.Generic.List<object>();
            // This list is used only by the in-memory calls, which this method never makes.
            arguments.Add(id);

            // Start performance logger
            var logger = Replay.Profiling.WebPerformanceLogger.Current;
            // Start performance logger mark
            var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
            // The mark names the contract method rather than this client method, so cached and
            // uncached calls to the same operation are profiled under one label.
            logger.StartMark(key, "WCF",
                "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryDeferredDeleteStatisticsById()");

            // The task is returned to the caller as soon as the request has started.
            var retVal = base.StartExecuteServiceCall<DeferredDeleteStatistics>(uriTemplate.BindByName(Uri, uriParams), "GET", knownETag);
            // The continuation runs when the task ends, whether it succeeded, faulted or was
            // cancelled, so the mark is closed in every case. The method returns retVal and not
            // the continuation, so callers get the service's own result or exception and do not
            // wait for EndMark.
            retVal.ContinueWith(t => { logger.EndMark(key); });
            return retVal;
        }

        /// <summary>
        /// Update the repository specification for a repository
        /// </summary>
        /// <param name="repositorySpecification">The new specification for the repository, applies new size only to regular repositories</param>
        /// <exception cref="ReplayHttpException">Thrown when the service can't be reached or there is any other type of error</exception>
        /// <exception cref="ReplayWebAPIException">Generic exception for when the service throws an error</exception>
        /// <exception cref="ReplayApiGenericFontException">The service has thrown an exception of a type that has not been ported</exception>
        /// <exception cref="System.ServiceModel.FaultException">A general error occurred on the service</exception>
        public void UpdateRepositorySpecification(RepositorySpecificationUpdate repositorySpecification)
        {
            // Nothing in this path is parameterised, so uriParams stays empty and the repository
            // is identified only by the specification sent in the body.
            var uriTemplate = new UriTemplate("repositories/updateRepositorySpecification");
            var uriParams = new NameValueCollection();
            var arguments = new System.Collections.Generic.List<object>();
            // For in-memory calls this list is the argument list of the service method. It has to
            // hold exactly the contract's parameters, in the contract's order.
            arguments.Add(repositorySpecification);

            // DoInMemoryCalls chooses between invoking the contract method by name in this process
            // and sending a REST request. Both branches time the call under the same profiling
            // label.
            if (DoInMemoryCalls)
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                // Each call gets a fresh GUID key only when the logger is
                // WebPerformanceLoggerImplementation, so overlapping calls on that logger keep
                // separate marks. Any other logger type receives the same fixed key for every
                // call.
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.UpdateRepositorySpecification()");

                // The interface name and method name are plain strings matched against the
                // contract at run time. Renaming the contract method without changing them here
                // breaks only the in-memory path.
                base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "UpdateRepositorySpecification", arguments);
                // In the synchronous methods the mark is closed right after the call returns.
                logger.EndMark(key);
            }
            else
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.UpdateRepositorySpecification()");

                // The specification goes as the body of a PUT, and no response body is read.
                base.ExecuteServiceCall<RepositorySpecificationUpdate>(uriTemplate.BindByName(Uri, uriParams), repositorySpecification, "PUT");
                logger.EndMark(key);
            }
        }

        /// <summary>
        /// Update the repository specification for a repository
        /// </summary>
        /// <param name="repositorySpecification">The new specification for the repository, applies new size only to regular repositories</param>
        /// <exception cref="ReplayHttpException">Thrown when the service can't be reached or there is any other type of error</exception>
        /// <exception cref="ReplayWebAPIException">Generic exception for when the service throws an error</exception>
        /// <exception cref="ReplayApiGenericFontException">The service has thrown an exception of a type that has not been ported</exception>
        /// <exception cref="System.ServiceModel.FaultException">A general error occurred on the service</exception>
        public Task StartUpdateRepositorySpecification(RepositorySpecificationUpdate repositorySpecification)
        {
            // The URI and arguments are built the same way as in UpdateRepositorySpecification, so
            // the two versions reach the same service operation.
            var uriTemplate = new UriTemplate("repositories/updateRepositorySpecification");
            var uriParams = new NameValueCollection();
            var arguments = new System.Collections.Generic.List<object>();
            arguments.Add(repositorySpecification);

            if (DoInMemoryCalls)
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.UpdateRepositorySpecification()");

                // The returned Task completes when the in-process service method finishes.
                var retVal = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "UpdateRepositorySpecification", arguments);
                // EndMark is attached as a continuation so the mark spans the whole asynchronous
                // call and not just its start.
                retVal.ContinueWith(t => { logger.EndMark(key); });
                return retVal;
            }
            else
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.UpdateRepositorySpecification()");

                // The specification goes as the PUT body. The returned task carries no result
                // value.
                var retVal = base.StartExecuteServiceCall<RepositorySpecificationUpdate>(uriTemplate.BindByName(Uri, uriParams), repositorySpecification, "PUT");
                retVal.ContinueWith(t => { logger.EndMark(key); });
                return retVal;
            }
        }

        /// <summary>
        /// Get the usage of a repository
        /// </summary>
        /// <param name="id">The Id of the repository</param>
        /// <returns>The repository usage</returns>
        /// <exception cref="ReplayHttpException">Thrown when the service can't be reached or there is any other type of error</exception>
        /// <exception cref="ReplayWebAPIException">Generic exception for when the service throws an error</exception>
        /// <exception cref="ReplayApiGenericFontException">The service has thrown an exception of a type that has not been ported</exception>
        /// <exception cref="System.ServiceModel.FaultException">A general error occurred on the service</exception>
        public RepositoryUsageCollection GetRepositoryUsage(string id)
        {
            // The single {id} segment must stay in step with the "id" key in uriParams.
            var uriTemplate = new UriTemplate("repositories/{id}/usage");
            var uriParams = new NameValueCollection();
            uriParams.Add("id", ParameterEncoder.Encode(id));
            var arguments = new System.Collections.Generic.List<object>();
            // The in-memory call passes the raw id, while the REST path binds the encoded form.
            arguments.Add(id);

            if (DoInMemoryCalls)
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryUsage()");

                // The result type given here must match the contract method's return type, because
                // the in-memory call deserialises into it.
                var retVal = base.ExecuteInMemoryServiceCall<RepositoryUsageCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoryUsage", arguments);
                logger.EndMark(key);
                return retVal;
            }
            else
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryUsage()");

                // This uncached GET sends no ETag, so the server always returns a full body.
                var retVal = base.ExecuteServiceCall<RepositoryUsageCollection>(uriTemplate.BindByName(Uri, uriParams), "GET");
                logger.EndMark(key);
                return retVal;
            }
        }

        /// <summary>
        /// Get the usage of a repository
        /// </summary>
        /// <param name="id">The Id of the repository</param>
        /// <returns>The repository usage</returns>
        /// <exception cref="ReplayHttpException">Thrown when the service can't be reached or there is any other type of error</exception>
        /// <exception cref="ReplayWebAPIException">Generic exception for when the service throws an error</exception>
        /// <exception cref="ReplayApiGenericFontException">The service has thrown an exception of a type that has not been ported</exception>
        /// <exception cref="System.ServiceModel.FaultException">A general error occurred on the service</exception>
        public Task<RepositoryUsageCollection> StartGetRepositoryUsage(string id)
        {
            var uriTemplate = new UriTemplate("repositories/{id}/usage");
            var uriParams = new NameValueCollection();
            uriParams.Add("id", ParameterEncoder.Encode(id));
            var arguments = new System.Collections.Generic.List<object>();
            arguments.Add(id);

            if (DoInMemoryCalls)
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryUsage()");

                // The in-memory task carries a typed result, matching the return type of the REST
                // branch.
                var retVal = base.StartExecuteInMemoryServiceCall<RepositoryUsageCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoryUsage", arguments);
                retVal.ContinueWith(t => { logger.EndMark(key); });
                return retVal;
            }
            else
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryUsage()");

                // The same GET as in GetRepositoryUsage, but it returns at once with a task.
                var retVal = base.StartExecuteServiceCall<RepositoryUsageCollection>(uriTemplate.BindByName(Uri, uriParams), "GET");
                retVal.ContinueWith(t => { logger.EndMark(key); });
                return retVal;
            }
        }

        /// <summary>
        /// Get the usage of a repository
        /// </summary>
        /// <param name="id">The Id of the repository</param>
        /// <returns>The repository usage</returns>
        /// <exception cref="ReplayHttpException">Thrown when the service can't be reached or there is any other type of error</exception>
        /// <exception cref="ReplayWebAPIException">Generic exception for when the service throws an error</exception>
        /// <exception cref="ReplayApiGenericFontException">The service has thrown an exception of a type that has not been ported</exception>
        /// <exception cref="System.ServiceModel.FaultException">A general error occurred on the service</exception>
        public CachedResponse<RepositoryUsageCollection> CachedGetRepositoryUsage(string id, string knownETag)
        {
            // This is the only synchronous cached call. It always uses REST, even when
            // DoInMemoryCalls is set.
            var uriTemplate = new UriTemplate("repositories/{id}/usage");
            var uriParams = new NameValueCollection();
            uriParams.Add("id", ParameterEncoder.Encode(id));
            var arguments = new System.Collections.Generic.List<object>();
            arguments.Add(id);

            // Start performance logger
            var logger = Replay.Profiling.WebPerformanceLogger.Current;
            // Start performance logger mark
            var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
            logger.StartMark(key, "WCF",
                "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryUsage()");

            // knownETag is forwarded to the base call, so the CachedResponse it returns reflects
            // the version the caller already holds.
            var retVal = base.ExecuteServiceCall<RepositoryUsageCollection>(uriTemplate.BindByName(Uri, uriParams), "GET", knownETag);
            logger.EndMark(key);
            return retVal;
        }

        /// <summary>
        /// Get the usage of a repository
        /// </summary>
        /// <param name="id">The Id of the repository</param>
        /// <returns>The repository usage</returns>
        /// <exception cref="ReplayHttpException">Thrown when the service can't be reached or there is any other type of error</exception>
        /// <exception cref="ReplayWebAPIException">Generic exception for when the service throws an error</exception>
        /// <exception cref="ReplayApiGenericFontException">The service has thrown an exception of a type that has not been ported</exception>
        /// <exception cref="System.ServiceModel.FaultException">A general error occurred on the service</exception>
        public Task<CachedResponse<RepositoryUsageCollection>> StartCachedGetRepositoryUsage(string id, string knownETag)
        {
            // This is the asynchronous counterpart of CachedGetRepositoryUsage and likewise has no
            // in-memory branch.
            var uriTemplate = new UriTemplate("repositories/{id}/usage");
            var uriParams = new NameValueCollection();
            uriParams.Add("id", ParameterEncoder.Encode(id));
            var arguments = new System.Collections.Generic.List<object>();
            arguments.Add(id);

            // Start performance logger
            var logger = Replay.Profiling.WebPerformanceLogger.Current;
            // Start performance logger mark
            var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
            logger.StartMark(key, "WCF",
                "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryUsage()");

            // The same conditional GET as the synchronous version, returned as a task.
            var retVal = base.StartExecuteServiceCall<RepositoryUsageCollection>(uriTemplate.BindByName(Uri, uriParams), "GET", knownETag);
            retVal.ContinueWith(t => { logger.EndMark(key); });
            return retVal;
        }

        /// <summary>
        /// Delete the repository with the given repository id.
        /// </summary>
        /// <param name="repositoryId">Id of the repository</param>
        /// <returns>a workflow id</returns>
        public System.Guid DeleteRepository(string repositoryId)
        {
            // Deleting is a DELETE on the repository's own resource path, with no sub-path.
            var uriTemplate = new UriTemplate("repositories/{repositoryId}");
            var uriParams = new NameValueCollection();
            uriParams.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            var arguments = new System.Collections.Generic.List<object>();
            arguments.Add(repositoryId);

            if (DoInMemoryCalls)
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.DeleteRepository()");

                // The returned Guid is the workflow id produced by the delete, so the delete may
                // still be running when this returns.
                var retVal = base.ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "DeleteRepository", arguments);
                logger.EndMark(key);
                return retVal;
            }
            else
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.DeleteRepository()");

                // The DELETE response body is read as the Guid workflow id.
                var retVal = base.ExecuteServiceCall<System.Guid>(uriTemplate.BindByName(Uri, uriParams), "DELETE");
                logger.EndMark(key);
                return retVal;
            }
        }

        /// <summary>
        /// Delete the repository with the given repository id.
        /// </summary>
        /// <param name="repositoryId">Id of the repository</param>
        /// <returns>a workflow id</returns>
        public Task<System.Guid> StartDeleteRepository(string repositoryId)
        {
            var uriTemplate = new UriTemplate("repositories/{repositoryId}");
            var uriParams = new NameValueCollection();
            uriParams.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            var arguments = new System.Collections.Generic.List<object>();
            arguments.Add(repositoryId);

            if (DoInMemoryCalls)
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.DeleteRepository()");

                // The task's result is the workflow id once the in-process call completes.
                var retVal = base.StartExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "DeleteRepository", arguments);
                retVal.ContinueWith(t => { logger.EndMark(key); });
                return retVal;
            }
            else
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.DeleteRepository()");

                // The task result is the workflow id taken from the DELETE response.
                var retVal = base.StartExecuteServiceCall<System.Guid>(uriTemplate.BindByName(Uri, uriParams), "DELETE");
                retVal.ContinueWith(t => { logger.EndMark(key); });
                return retVal;
            }
        }

        /// <summary>
        /// Reformat the corresponding repository type.
        /// </summary>
        /// <param name="repositoryId">Id of the repository</param>
        public void ReformatRepository(string repositoryId)
        {
            // Reformatting is a POST to the repository's "format" sub-path, identified only by the
            // id in the path.
            var uriTemplate = new UriTemplate("repositories/{repositoryId}/format");
            var uriParams = new NameValueCollection();
            uriParams.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            var arguments = new System.Collections.Generic.List<object>();
            arguments.Add(repositoryId);

            if (DoInMemoryCalls)
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.ReformatRepository()");

                base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "ReformatRepository", arguments);
                logger.EndMark(key);
            }
            else
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.ReformatRepository()");

                // The POST carries no body, because the id travels in the URI.
                base.ExecuteServiceCall(uriTemplate.BindByName(Uri, uriParams), "POST");
                logger.EndMark(key);
            }
        }

        /// <summary>
        /// Reformat the corresponding repository type.
        /// </summary>
        /// <param name="repositoryId">Id of the repository</param>
        public Task StartReformatRepository(string repositoryId)
        {
            // The same route and arguments as ReformatRepository.
            var uriTemplate = new UriTemplate("repositories/{repositoryId}/format");
            var uriParams = new NameValueCollection();
            uriParams.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            var arguments = new System.Collections.Generic.List<object>();
            arguments.Add(repositoryId);

            if (DoInMemoryCalls)
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.ReformatRepository()");

                var retVal = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "ReformatRepository", arguments);
                retVal.ContinueWith(t => { logger.EndMark(key); });
                return retVal;
            }
            else
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.ReformatRepository()");

                // The POST has no body, and the task carries no result.
                var retVal = base.StartExecuteServiceCall(uriTemplate.BindByName(Uri, uriParams), "POST");
                retVal.ContinueWith(t => { logger.EndMark(key); });
                return retVal;
            }
        }

        /// <summary>
        /// Sets the name of the repository.
        /// </summary>
        /// <param name="repositoryId">Id of the repository.</param>
        /// <param name="newReposName">New name you want to set to the repository</param>
        public void RenameRepository(string repositoryId, string newReposName)
        {
            // The new name is a path segment, not body data, so it goes through the same encoding
            // as the id before binding.
            var uriTemplate = new UriTemplate("repositories/{repositoryId}/{newReposName}/rename");
            var uriParams = new NameValueCollection();
            uriParams.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            // Both values are encoded separately, and each key must match its placeholder name in
            // the template.
            uriParams.Add("newReposName", ParameterEncoder.Encode(newReposName));
            var arguments = new System.Collections.Generic.List<object>();
            arguments.Add(repositoryId);
            // The order here must be id first, then name, to match the contract's parameter order
            // for in-memory calls.
            arguments.Add(newReposName);

            if (DoInMemoryCalls)
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.RenameRepository()");

                base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "RenameRepository", arguments);
                logger.EndMark(key);
            }
            else
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.RenameRepository()");

                // The POST has no body, because both the id and the new name are carried in the
                // URI.
                base.ExecuteServiceCall(uriTemplate.BindByName(Uri, uriParams), "POST");
                logger.EndMark(key);
            }
        }

        /// <summary>
        /// Sets the name of the repository.
        /// </summary>
        /// <param name="repositoryId">Id of the repository.</param>
        /// <param name="newReposName">New name you want to set to the repository</param>
        public Task StartRenameRepository(string repositoryId, string newReposName)
        {
            var uriTemplate = new UriTemplate("repositories/{repositoryId}/{newReposName}/rename");
            var uriParams = new NameValueCollection();
            uriParams.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            uriParams.Add("newReposName", ParameterEncoder.Encode(newReposName));
            var arguments = new System.Collections.Generic.List<object>();
            arguments.Add(repositoryId);
            arguments.Add(newReposName);

            if (DoInMemoryCalls)
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.RenameRepository()");

                var retVal = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "RenameRepository", arguments);
                retVal.ContinueWith(t => { logger.EndMark(key); });
                return retVal;
            }
            else
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.RenameRepository()");

                // The same bodiless POST as RenameRepository, returned as a task.
                var retVal = base.StartExecuteServiceCall(uriTemplate.BindByName(Uri, uriParams), "POST");
                retVal.ContinueWith(t => { logger.EndMark(key); });
                return retVal;
            }
        }

        /// <summary>
        /// Sends a file specification to be appended to a repository. The id goes in the path and
        /// the specification in the POST body.
        /// </summary>
        public void AppendRepositoryFiles(string repositoryId, RepositoryFilesSpecification files)
        {
            var uriTemplate = new UriTemplate("repositories/{repositoryId}/append");
            var uriParams = new NameValueCollection();
            uriParams.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            var arguments = new System.Collections.Generic.List<object>();
            arguments.Add(repositoryId);
            // For the in-memory call the id and the files are passed in that order, matching the
            // contract's parameters.
            arguments.Add(files);

            if (DoInMemoryCalls)
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.AppendRepositoryFiles()");

                base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "AppendRepositoryFiles", arguments);
                logger.EndMark(key);
            }
            else
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.AppendRepositoryFiles()");

                // Only the files are serialised as the body. The id reaches the service through
                // the bound path.
                base.ExecuteServiceCall<RepositoryFilesSpecification>(uriTemplate.BindByName(Uri, uriParams), files, "POST");
                logger.EndMark(key);
            }
        }

        /// <summary>
        /// The asynchronous form of AppendRepositoryFiles, with the same route, body and argument
        /// order.
        /// </summary>
        public Task StartAppendRepositoryFiles(string repositoryId, RepositoryFilesSpecification files)
        {
            var uriTemplate = new UriTemplate("repositories/{repositoryId}/append");
            var uriParams = new NameValueCollection();
            uriParams.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            var arguments = new System.Collections.Generic.List<object>();
            arguments.Add(repositoryId);
            arguments.Add(files);

            if (DoInMemoryCalls)
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.AppendRepositoryFiles()");

                var retVal = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "AppendRepositoryFiles", arguments);
                retVal.ContinueWith(t => { logger.EndMark(key); });
                return retVal;
            }
            else
            {
                // Start performance logger
                var logger = Replay.Profiling.WebPerformanceLogger.Current;
                // Start performance logger mark
                var key = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : System.String.Empty;
                logger.StartMark(key, "WCF",
                    "Replay.Core.Contracts.Repositories.IRepositoryManagement.AppendRepositoryFiles()");

                // The task completes when the POST finishes, and the profiling continuation closes
                // the mark after that.
                var retVal = base.StartExecuteServiceCall<RepositoryFilesSpecification>(uriTemplate.BindByName(Uri, uriParams), files, "POST");
                retVal.ContinueWith(t => { logger.EndMark(key); });
                return retVal;
            }
        }
    }
}
