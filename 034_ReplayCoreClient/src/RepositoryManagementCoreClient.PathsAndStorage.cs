/*
 * Client-side calls for repository management: verifying file specifications and repository paths,
 * checking whether a repository is mounted, applying deduplication cache defaults, reading free
 * disk space, and initializing storage specifications. Each method builds both a URI route with
 * encoded parameters and a list of raw arguments. DoInMemoryCalls then selects either an
 * in-process call, named by contract interface and method strings, or an HTTP call on the bound
 * URI with a fixed verb. Every call is bracketed by a performance mark: blocking variants end it
 * after the call returns, while Start variants return the call's task and end the mark in a
 * continuation. The two cached variants skip the DoInMemoryCalls check, always use HTTP, and pass
 * a known ETag through.
 */
namespace Replay.Core.Client
{
   using System;
   using Common.Contracts;
   using WCFClientBase;
   using ContractsNameSpace = Replay.Core.Contracts;
   using System.Collections.Generic;
   using System.Threading.Tasks;
   using Replay.Profiling;
   using System.Collections.Specialized;

//
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable InconsistentNaming
//

///<summary>
///    RepositoryManagementCoreClient class
///</summary>
public partial class RepositoryManagementCoreClient : ClientBase, IRepositoryManagementCoreClient
{
    ///<summary>
    ///Starts verifying the file specifications.
    ///</summary>
    ///<param name="filesSpecification"></param>
    ///<returns>
    ///task that returns REST response
    ///</returns>
    public Task StartVerifyFileSpecifications(ContractsNameSpace.Repositories.RepositoryFilesSpecification filesSpecification)
    {
        // The route has no placeholders, so parameters stays empty and binding only joins this
        // relative path to the base Uri; the specification travels as the POST body instead.
        var template = new UriTemplate("repositories/verifyFileSpecifications");
        var parameters = new NameValueCollection();
        // Raw arguments for the in-memory branch, in the contract method's parameter order; here
        // the single specification object.
        var objects = new List<object>();
        objects.Add(filesSpecification);

        // DoInMemoryCalls picks the transport for the whole call, and both branches record the
        // same performance label, so timings for one operation carry one name whichever way it
        // runs.
        if (DoInMemoryCalls)
        {
            var logger = WebPerformanceLogger.Current;
            // A fresh GUID tag is created only when the current logger is the concrete
            // WebPerformanceLoggerImplementation; any other logger gets an empty tag. The same tag
            // value is captured for the matching EndMark.
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyFileSpecifications()");

            // The in-memory call identifies its target only through these interface and method
            // strings, so they must stay spelled exactly like the contract; renaming the contract
            // method without updating them affects only this branch.
            var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "VerifyFileSpecifications", objects);
            // With default options the continuation runs whether the task completes, faults or is
            // cancelled, so the mark is closed in all three cases. The original task is returned,
            // not the continuation, so callers see the call's own result or exception and may
            // resume before EndMark has run.
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
        else
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyFileSpecifications()");

            // POST with the specification as body; the task handed back is the base call's task
            // with the continuation attached alongside it.
            var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), filesSpecification, "POST");
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
    
    
    }
    /// <summary>
    /// Contract for verifying file paths.
    /// </summary>
    /// 
    public void VerifyFileSpecificationsForFixPath(ContractsNameSpace.Repositories.RepositoryFilesSpecification filesSpecification)
    {
        // Same route and body as StartVerifyFileSpecificationsForFixPath, but this variant blocks
        // until the call returns before ending the mark.
        var template = new UriTemplate("repositories/verifyFileSpecificationsForFixPath");
        var parameters = new NameValueCollection();
        var objects = new List<object>();
        objects.Add(filesSpecification);

        if (DoInMemoryCalls)
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyFileSpecificationsForFixPath()");

            ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "VerifyFileSpecificationsForFixPath", objects);
            // EndMark follows the call so the recorded span covers the call's whole duration.
            logger.EndMark(tag);
        }
        else
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyFileSpecificationsForFixPath()");

            // POST with the specification as the body; nothing is returned to the caller.
            ExecuteServiceCall(template.BindByName(Uri, parameters), filesSpecification, "POST");
            logger.EndMark(tag);
        }
    
    
    }
    ///<summary>
    ///Starts verifying the file specifications for fixing paths.
    ///</summary>
    ///<param name="filesSpecification"></param>
    ///<returns>
    ///task that returns REST response
    ///</returns>
    public Task StartVerifyFileSpecificationsForFixPath(ContractsNameSpace.Repositories.RepositoryFilesSpecification filesSpecification)
    {
        // Asynchronous twin of VerifyFileSpecificationsForFixPath: identical route, body, verb and
        // label, but the caller receives the task and the mark closes in a continuation.
        var template = new UriTemplate("repositories/verifyFileSpecificationsForFixPath");
        var parameters = new NameValueCollection();
        var objects = new List<object>();
        objects.Add(filesSpecification);

        if (DoInMemoryCalls)
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyFileSpecificationsForFixPath()");

            var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "VerifyFileSpecificationsForFixPath", objects);
            // As in StartVerifyFileSpecifications, the mark ends on any task outcome and the
            // returned task is the call itself.
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
        else
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyFileSpecificationsForFixPath()");

            var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), filesSpecification, "POST");
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
    
    
    }
    /// <summary>
    /// Contract for verifying file paths.
    /// </summary>
    /// 
    public void VerifyPaths(string repositoryId)
    {
        // The {repositoryId} placeholder is filled from parameters by name, so the key added below
        // must match the placeholder text exactly for binding to find it.
        var template = new UriTemplate("repositories/{repositoryId}/verifyPaths");
        var parameters = new NameValueCollection();
        // The id is run through ParameterEncoder before it is bound into the path.
        parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
        var objects = new List<object>();
        // The in-memory branch receives the unencoded id, while the HTTP branch sees only the
        // encoded copy inside the URI.
        objects.Add(repositoryId);

        if (DoInMemoryCalls)
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyPaths()");

            ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "VerifyPaths", objects);
            logger.EndMark(tag);
        }
        else
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyPaths()");

            // POST with no body: the repository id is carried entirely in the URI path.
            ExecuteServiceCall(template.BindByName(Uri, parameters), "POST");
            logger.EndMark(tag);
        }
    
    
    }
    ///<summary>
    ///Starts verifying the paths of the repository.
    ///</summary>
    ///<param name="repositoryId"></param>
    ///<returns>
    ///task that returns REST response
    ///</returns>
    public Task StartVerifyPaths(string repositoryId)
    {
        // Asynchronous twin of VerifyPaths with the same route, encoding, label and bodiless POST.
        var template = new UriTemplate("repositories/{repositoryId}/verifyPaths");
        var parameters = new NameValueCollection();
        parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
        var objects = new List<object>();
        objects.Add(repositoryId);

        if (DoInMemoryCalls)
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyPaths()");

            var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "VerifyPaths", objects);
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
        else
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.VerifyPaths()");

            var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), "POST");
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
    
    
    }
    /// <summary>
    /// Checks whether the repository is mounted
    /// </summary>
    /// <param name="repositoryId">Identifier</param>
    /// <returns>
    /// true if repository is mounted.
    /// </returns>
    public bool IsRepositoryMounted(string repositoryId)
    {
        // Same path pattern as VerifyPaths, but the call yields a bool that is passed straight
        // back to the caller.
        var template = new UriTemplate("repositories/{repositoryId}/isRepositoryMounted");
        var parameters = new NameValueCollection();
        parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
        var objects = new List<object>();
        objects.Add(repositoryId);

        if (DoInMemoryCalls)
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepositoryMounted()");

            // The generic overload gives the typed result of the named contract method; the value
            // is returned only after the mark has ended.
            var value = ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "IsRepositoryMounted", objects);
            logger.EndMark(tag);
            return value;
        }
        else
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepositoryMounted()");

            // Sent as POST with no body; the typed overload ExecuteServiceCall<bool> supplies the
            // result.
            var returnValue = ExecuteServiceCall<bool>(template.BindByName(Uri, parameters), "POST");
            logger.EndMark(tag);
            return returnValue;
        }
    
    
    }
    ///<summary>
    ///Starts checking whether the repository is mounted.
    ///</summary>
    ///<param name="repositoryId">Identifier</param>
    ///<returns>
    ///task that returns REST response
    ///</returns>
    public Task<bool> StartIsRepositoryMounted(string repositoryId)
    {
        var template = new UriTemplate("repositories/{repositoryId}/isRepositoryMounted");
        var parameters = new NameValueCollection();
        parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
        var objects = new List<object>();
        objects.Add(repositoryId);

        if (DoInMemoryCalls)
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepositoryMounted()");

            // The Task<bool> comes from the base call; the continuation only ends the mark and
            // does not alter the result the caller awaits.
            var task = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "IsRepositoryMounted", objects);
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
        else
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepositoryMounted()");

            var task = StartExecuteServiceCall<bool>(template.BindByName(Uri, parameters), "POST");
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
    
    
    }
    /// <summary>
    /// Applies the default deduplication cache configuration to the service.
    /// </summary>
    public void ApplyDefaultDeduplicationCacheConfiguration()
    {
        // The route "defaults" has no placeholders and the method takes no arguments, so
        // parameters and objects both stay empty and the in-memory call is made with zero
        // arguments.
        var template = new UriTemplate("defaults");
        var parameters = new NameValueCollection();
        var objects = new List<object>();

        if (DoInMemoryCalls)
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.ApplyDefaultDeduplicationCacheConfiguration()");

            ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "ApplyDefaultDeduplicationCacheConfiguration", objects);
            logger.EndMark(tag);
        }
        else
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.ApplyDefaultDeduplicationCacheConfiguration()");

            // This HTTP call uses PUT with no body, unlike the POST used by the verify and mount
            // calls in this file.
            ExecuteServiceCall(template.BindByName(Uri, parameters), "PUT");
            logger.EndMark(tag);
        }
    
    
    }
    ///<summary>
    ///Applies the default deduplication cache configuration to the service.
    ///</summary>
    ///<returns>
    ///task that returns REST response
    ///</returns>
    public Task StartApplyDefaultDeduplicationCacheConfiguration()
    {
        // Asynchronous twin of ApplyDefaultDeduplicationCacheConfiguration with the same empty
        // argument list, label and PUT verb.
        var template = new UriTemplate("defaults");
        var parameters = new NameValueCollection();
        var objects = new List<object>();

        if (DoInMemoryCalls)
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.ApplyDefaultDeduplicationCacheConfiguration()");

            var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "ApplyDefaultDeduplicationCacheConfiguration", objects);
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
        else
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.ApplyDefaultDeduplicationCacheConfiguration()");

            var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), "PUT");
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
    
    
    }
    /// <summary>
    /// Retrieves the specified amount of free disk space on the disk with the specified path
    /// </summary>
    /// <param name="freeSpaceRequest">The specification of the disk to request free bytes for</param>
    /// <returns>The amount of free disk space in bytes</returns>
    public UInt64 GetFreeDiskSpace(ContractsNameSpace.Repositories.FreeSpaceRequest freeSpaceRequest)
    {
        // The route has no placeholders; the FreeSpaceRequest goes as the POST body over HTTP and
        // as the only argument in memory.
        var template = new UriTemplate("getFreeDiskSpace");
        var parameters = new NameValueCollection();
        var objects = new List<object>();
        objects.Add(freeSpaceRequest);

        if (DoInMemoryCalls)
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetFreeDiskSpace()");

            var value = ExecuteInMemoryServiceCall<UInt64>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetFreeDiskSpace", objects);
            logger.EndMark(tag);
            return value;
        }
        else
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetFreeDiskSpace()");

            // Two type arguments here: UInt64 is the result type and FreeSpaceRequest the body
            // type, whereas the verify calls pass a body without naming its type.
            var returnValue = ExecuteServiceCall<UInt64, ContractsNameSpace.Repositories.FreeSpaceRequest>(template.BindByName(Uri, parameters), freeSpaceRequest, "POST");
            logger.EndMark(tag);
            return returnValue;
        }
    
    
    }
    ///<summary>
    ///Retrieves the specified amount of free disk space on the disk with the specified path
    ///</summary>
    ///<param name="freeSpaceRequest">The specification of the disk to request free bytes for</param>
    ///<returns>
    ///task that returns REST response
    ///</returns>
    public Task<UInt64> StartGetFreeDiskSpace(ContractsNameSpace.Repositories.FreeSpaceRequest freeSpaceRequest)
    {
        var template = new UriTemplate("getFreeDiskSpace");
        var parameters = new NameValueCollection();
        var objects = new List<object>();
        objects.Add(freeSpaceRequest);

        if (DoInMemoryCalls)
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetFreeDiskSpace()");

            // The in-memory overload is typed on the result only; the request object reaches it
            // through the objects list.
            var task = StartExecuteInMemoryServiceCall<UInt64>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetFreeDiskSpace", objects);
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
        else
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetFreeDiskSpace()");

            // Same two-type-argument form as the blocking call, returning Task<UInt64> directly to
            // the caller.
            var task = StartExecuteServiceCall<UInt64, ContractsNameSpace.Repositories.FreeSpaceRequest>(template.BindByName(Uri, parameters), freeSpaceRequest, "POST");
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
    
    
    }
    /// <summary>
    /// Initializes a specification for repository storage.
    /// </summary>
    /// <param name="path">The path to be included in the specification.</param>
    /// <returns>
    /// The repository file specification.
    /// </returns>
    /// <exception cref="CommunicationFaultException">Server-side problems.</exception>
    /// <exception cref="CommunicationException">Transport-related problems.</exception>
    /// <exception cref="System.ApplicationException">Base for exceptions known to implementation.</exception>
    public ContractsNameSpace.Repositories.RepositoryFileSpecification InitializeSpecificationForStorage(
        string path)
    {
        // The storage path becomes a URI segment, so it is encoded by ParameterEncoder before
        // binding; GET carries no body, so in the HTTP branch the URI is the path's only route to
        // the server.
        var template = new UriTemplate("initializeSpecificationForStorage/{path}");
        var parameters = new NameValueCollection();
        parameters.Add("path", ParameterEncoder.Encode(path));
        var objects = new List<object>();
        objects.Add(path);

        if (DoInMemoryCalls)
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.InitializeSpecificationForStorage()");

            // In memory the unencoded path is the only argument, and the specification object is
            // returned as produced by that call.
            var value = ExecuteInMemoryServiceCall<ContractsNameSpace.Repositories.RepositoryFileSpecification>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "InitializeSpecificationForStorage", objects);
            logger.EndMark(tag);
            return value;
        }
        else
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.InitializeSpecificationForStorage()");

            // GET with the encoded path in the URI; the typed overload returns the deserialized
            // specification.
            var returnValue = ExecuteServiceCall<ContractsNameSpace.Repositories.RepositoryFileSpecification>(template.BindByName(Uri, parameters), "GET");
            logger.EndMark(tag);
            return returnValue;
        }
    
    
    }
    ///<summary>
    ///Initializes a specification for repository storage.
    ///</summary>
    ///<param name="path">The path to be included in the specification.</param>
    ///<returns>
    ///The repository file specification.
    ///</returns>
    public Task<ContractsNameSpace.Repositories.RepositoryFileSpecification> StartInitializeSpecificationForStorage(string path)
    {
        // Asynchronous twin of InitializeSpecificationForStorage with the same route, encoding and
        // GET verb.
        var template = new UriTemplate("initializeSpecificationForStorage/{path}");
        var parameters = new NameValueCollection();
        parameters.Add("path", ParameterEncoder.Encode(path));
        var objects = new List<object>();
        objects.Add(path);

        if (DoInMemoryCalls)
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.InitializeSpecificationForStorage()");

            var task = StartExecuteInMemoryServiceCall<ContractsNameSpace.Repositories.RepositoryFileSpecification>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "InitializeSpecificationForStorage", objects);
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
        else
        {
            var logger = WebPerformanceLogger.Current;
            var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.InitializeSpecificationForStorage()");

            var task = StartExecuteServiceCall<ContractsNameSpace.Repositories.RepositoryFileSpecification>(template.BindByName(Uri, parameters), "GET");
            task.ContinueWith(t => { logger.EndMark(tag); });
            return task;
        }
    
    
    }
    /// <summary>
    /// Cached form of InitializeSpecificationForStorage: it never checks DoInMemoryCalls and always
    /// makes the HTTP GET, handing knownETag to the base call and returning its CachedResponse
    /// wrapper instead of a bare specification.
    /// </summary>
    public CachedResponse<ContractsNameSpace.Repositories.RepositoryFileSpecification> CachedInitializeSpecificationForStorage(
        string path, string knownETag)
    {
        var template = new UriTemplate("initializeSpecificationForStorage/{path}");
        var parameters = new NameValueCollection();
        parameters.Add("path", ParameterEncoder.Encode(path));
        var objects = new List<object>();
        objects.Add(path);
        // The mark uses the same label as the uncached variants, so cached and uncached requests
        // for this operation are recorded under one name.
        var logger = WebPerformanceLogger.Current;
        var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.InitializeSpecificationForStorage()");
        // The overload taking knownETag as a third argument yields CachedResponse<T> rather than
        // T; the ETag string is passed through unchanged.
        CachedResponse<ContractsNameSpace.Repositories.RepositoryFileSpecification> returnValue = ExecuteServiceCall<ContractsNameSpace.Repositories.RepositoryFileSpecification>(template.BindByName(Uri, parameters), "GET", knownETag);
        logger.EndMark(tag);
        return returnValue;
    }

    /// <summary>
    /// Asynchronous form of CachedInitializeSpecificationForStorage: always HTTP, same route, GET
    /// verb and ETag pass-through, returning the base task with the mark closed in a continuation.
    /// </summary>
    public Task<CachedResponse<ContractsNameSpace.Repositories.RepositoryFileSpecification>> StartCachedInitializeSpecificationForStorage(
        string path, string knownETag)
    {
        var template = new UriTemplate("initializeSpecificationForStorage/{path}");
        var parameters = new NameValueCollection();
        parameters.Add("path", ParameterEncoder.Encode(path));
        var objects = new List<object>();
        objects.Add(path);

        var logger = WebPerformanceLogger.Current;
        var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.InitializeSpecificationForStorage()");
        var task = StartExecuteServiceCall<ContractsNameSpace.Repositories.RepositoryFileSpecification>(template.BindByName(Uri, parameters), "GET", knownETag);
        // As elsewhere the returned task is the call itself, so a caller's await may resume before
        // the mark has ended.
        task.ContinueWith(t => { logger.EndMark(tag); });
        return task;
    }    
}
}
