/*
 * Forwards each rollback operation either to an in-memory dispatch or to an HTTP request, choosing
 * on every call from the DoInMemoryCalls flag set in the constructor. Every operation has a
 * synchronous method and a Task-returning Start… twin that share route, verb, argument and
 * performance label. The in-memory branch hands over the contract name, operation name and a
 * one-element positional list. The HTTP branch binds a UriTemplate under this.Uri and sends the
 * argument as the request body or, for the string-keyed calls, as an encoded path segment. Each
 * call is bracketed by StartMark and EndMark on WebPerformanceLogger.Current.
 */
using Microsoft.Http;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Rollback;
using Replay.Core.Contracts.Rollback;
using Replay.Profiling;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

namespace Replay.Core.Client
{
    /// <summary>
    /// Public surface is IRollbackManagementCoreClient. Sending, in-memory dispatch and connection
    /// handling live in WCFClientBase.ClientBase, which also receives the authentication object
    /// passed to the constructor. Every public method below follows the same four steps: build a
    /// route template, fill its placeholders, pick a branch, and wrap the call in performance
    /// marks.
    /// </summary>
    public class RollbackManagementCoreClient : WCFClientBase.ClientBase, IRollbackManagementCoreClient
    {
        /// <summary>
        /// Internal, so only code in this assembly can build an instance. The base address comes
        /// from the Uri(Uri, string) constructor, which resolves "rollback/" relative to the given
        /// address. A base path of /a/b/ becomes /a/b/rollback/. A base path of /a/b with no
        /// trailing slash becomes /a/rollback/, because relative resolution replaces the last
        /// segment. Callers therefore need the trailing slash on the address they pass in.
        /// </summary>
        internal RollbackManagementCoreClient(WCFClientBase.IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "rollback/")) 
        {
            // This flag alone decides, in every operation below, whether the work goes through
            // ExecuteInMemoryServiceCall or through ExecuteServiceCall with a bound HTTP address.
            this.DoInMemoryCalls = doInMemoryCalls;
            // Stored on the instance next to the branch flag. The calls in this class pass it to
            // nothing explicitly, so any effect it has comes from the base class.
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
    
        /// <summary>
        /// Forwards to the base ResetConnection overload with this.Uri. That is the same
        /// rollback-scoped address that every HTTP branch below binds its route template against,
        /// so callers never have to supply it.
        /// </summary>
        public void ResetConnection()
        {
            this.ResetConnection(this.Uri);
        }
            /// <summary>
            /// Synchronous fetch of agent summary metadata for one rollback target. It is the only
            /// operation in this client sent with PUT, and its Start twin uses PUT as well; every
            /// other route uses POST. The result type comes from the Common metadata contracts,
            /// while the argument is a Core rollback contract.
            /// </summary>
            public Replay.Common.Contracts.Metadata.AgentSummaryMetadata GetSummaryMetadata(Replay.Core.Contracts.Rollback.RollbackTarget target)
    {
        // "summarymetadata" holds no {name} placeholders, so the empty collection built next is
        // enough for BindByName and the route is used as written.
        UriTemplate uriTemplate = new UriTemplate("summarymetadata");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        // The list carries arguments only by position, and the in-memory branch identifies the
        // operation solely by the two name strings. The order of this list must therefore follow
        // the contract operation's parameters; here there is just the target.
        serviceParameters.Add(target);        
        // Both branches use the same label string and the same id scheme. Timings from the
        // in-memory path and the HTTP path are therefore reported under one operation name and
        // differ only in how the call is carried.
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    // A fresh GUID string is created only when the current logger is a
                    // WebPerformanceLoggerImplementation; any other logger type receives
                    // string.Empty. The same variable is later passed to EndMark, which is how the
                    // two marks of this one call are paired.
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    // The category is "WCF" and the label is the contract operation with empty
                    // parentheses, not this client method, so the name stays stable even if the
                    // client method is renamed.
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetSummaryMetadata()"); 
                    // Hands the contract name, the operation name and the positional list to the
                    // base class, with AgentSummaryMetadata as the type argument for the result.
                    // The route template built above is not consulted on this path.
                    Replay.Common.Contracts.Metadata.AgentSummaryMetadata res = this.ExecuteInMemoryServiceCall<Replay.Common.Contracts.Metadata.AgentSummaryMetadata>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GetSummaryMetadata", serviceParameters);
                    // Reached only when the call returns normally. If ExecuteInMemoryServiceCall
                    // throws, the exception leaves the method before this line and no EndMark is
                    // recorded for this id.
                    logger.EndMark(logId);
                    return res;
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetSummaryMetadata()"); 
                    // BindByName places the route under this.Uri and fills any placeholders from
                    // queryParams. The first type argument is the response type and the second is
                    // the type of the body, which is the target itself, sent with PUT.
                    Replay.Common.Contracts.Metadata.AgentSummaryMetadata res = this.ExecuteServiceCall<Replay.Common.Contracts.Metadata.AgentSummaryMetadata, Replay.Core.Contracts.Rollback.RollbackTarget>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           target,
                                                                                                           "PUT");
                    // As in the in-memory branch, this runs only after ExecuteServiceCall has
                    // returned a value. An exception from the send skips it and propagates to the
                    // caller unchanged.
                    logger.EndMark(logId);
                    return res;
               }
    }
    
    /// <summary>
    /// Task-returning form of GetSummaryMetadata. It has the same "summarymetadata" route, PUT verb
    /// and performance label, so the two forms cannot be told apart in timing output. The mark
    /// opens synchronously before the task is created and closes in a continuation when the task
    /// finishes.
    /// </summary>
    public Task<Replay.Common.Contracts.Metadata.AgentSummaryMetadata> StartGetSummaryMetadata(Replay.Core.Contracts.Rollback.RollbackTarget target)
    {
        UriTemplate uriTemplate = new UriTemplate("summarymetadata");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(target);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    // Same pairing scheme as the synchronous methods. The GUID or empty id is held
                    // in a local so that the lambda below can capture it and close the same mark
                    // later on whatever thread runs the continuation.
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetSummaryMetadata()"); ;
                    // StartExecuteInMemoryServiceCall receives the same three inputs as the
                    // synchronous in-memory call but returns a Task of AgentSummaryMetadata
                    // instead of the value.
                    Task<Replay.Common.Contracts.Metadata.AgentSummaryMetadata> task = this.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Metadata.AgentSummaryMetadata>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GetSummaryMetadata", serviceParameters);
                    // ContinueWith with no options runs the lambda whether the task succeeds,
                    // faults or is cancelled, so a started mark is closed once the task ends. The
                    // continuation task is discarded. An exception thrown by EndMark therefore
                    // stays on that discarded task and never reaches the caller.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    // The caller gets the original task, not the continuation. Awaiting it does
                    // not wait for EndMark, so the mark may be closed just before or just after
                    // the caller resumes.
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetSummaryMetadata()"); ;
                    // Same route, PUT verb and body as the synchronous HTTP branch.
                    // StartExecuteServiceCall returns a Task of the response type instead of
                    // blocking for the value.
                    Task<Replay.Common.Contracts.Metadata.AgentSummaryMetadata> task = this.StartExecuteServiceCall<Replay.Common.Contracts.Metadata.AgentSummaryMetadata, Replay.Core.Contracts.Rollback.RollbackTarget>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           target,
                                                                                                           "PUT");
                    // The lambda captures the local performanceLogger rather than reading
                    // WebPerformanceLogger.Current again. The mark is therefore closed on the
                    // logger that opened it, even if Current has changed by the time the request
                    // completes.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Returns the volume collection for a rollback target. The lookup key is the whole
    /// RollbackTarget object, which is why it travels as a POST body rather than in the path or
    /// query string.
    /// </summary>
    public Replay.Core.Contracts.Rollback.RollbackTargetVolumesCollection GetTargetVolumes(Replay.Core.Contracts.Rollback.RollbackTarget target)
    {
        // Fixed route with no placeholders. It differs from the operation name, so searching for
        // "GetTargetVolumes" finds only the label and the dispatch name, not the HTTP route.
        UriTemplate uriTemplate = new UriTemplate("targetVolumes");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        // The single target is the only positional argument. The in-memory dispatch sees exactly
        // this list, so adding a parameter to the contract operation means adding it here in the
        // matching position.
        serviceParameters.Add(target);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetTargetVolumes()"); 
                    // In-memory result typed as RollbackTargetVolumesCollection. The uriTemplate
                    // and queryParams values are built on both paths but only read by the HTTP
                    // branch below.
                    Replay.Core.Contracts.Rollback.RollbackTargetVolumesCollection res = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollback.RollbackTargetVolumesCollection>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GetTargetVolumes", serviceParameters);
                    logger.EndMark(logId);
                    return res;
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    // Label names GetTargetVolumes, so a report groups this call with
                    // StartGetTargetVolumes.
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetTargetVolumes()"); 
                    // Two type arguments, response first and body second, paired with the target
                    // as body and POST as the verb. The same pattern is repeated by every
                    // object-argument query in this class.
                    Replay.Core.Contracts.Rollback.RollbackTargetVolumesCollection res = this.ExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackTargetVolumesCollection, Replay.Core.Contracts.Rollback.RollbackTarget>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           target,
                                                                                                           "POST");
                    logger.EndMark(logId);
                    return res;
               }
    }
    
    /// <summary>
    /// Task-returning form of GetTargetVolumes with the same route, verb, body and label. The mark
    /// is opened before the task starts and closed by a continuation.
    /// </summary>
    public Task<Replay.Core.Contracts.Rollback.RollbackTargetVolumesCollection> StartGetTargetVolumes(Replay.Core.Contracts.Rollback.RollbackTarget target)
    {
        UriTemplate uriTemplate = new UriTemplate("targetVolumes");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(target);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetTargetVolumes()"); ;
                    // Same contract and operation names as the synchronous form, so both forms
                    // reach one server-side operation on the in-memory path.
                    Task<Replay.Core.Contracts.Rollback.RollbackTargetVolumesCollection> task = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollback.RollbackTargetVolumesCollection>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GetTargetVolumes", serviceParameters);
                    // Runs on completion in every final task state. The caller still sees the
                    // original task's result or exception, because this continuation's own task is
                    // not returned.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetTargetVolumes()"); ;
                    // The HTTP variant binds the same "targetVolumes" route and posts the target.
                    // Only the returned Task differs from the synchronous form.
                    Task<Replay.Core.Contracts.Rollback.RollbackTargetVolumesCollection> task = this.StartExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackTargetVolumesCollection, Replay.Core.Contracts.Rollback.RollbackTarget>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           target,
                                                                                                           "POST");
                    // Captured tag and logger close exactly the mark opened three lines above,
                    // independent of other concurrent calls, since each call generates its own id
                    // when the logger type allows it.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Returns the disk collection for a rollback target. It mirrors GetTargetVolumes step for
    /// step, differing only in route, label, dispatch name and result type.
    /// </summary>
    public Replay.Core.Contracts.Rollback.RollbackTargetDisksCollection GetTargetDisks(Replay.Core.Contracts.Rollback.RollbackTarget target)
    {
        // "targetDisks" has no placeholders, so binding leaves it as written under this.Uri.
        UriTemplate uriTemplate = new UriTemplate("targetDisks");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(target);        
        // Branch chosen from the constructor flag. Both paths open the mark before the call and
        // close it after a normal return.
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetTargetDisks()"); 
                    // In-memory dispatch by the operation name "GetTargetDisks" and the positional
                    // target, typed as RollbackTargetDisksCollection.
                    Replay.Core.Contracts.Rollback.RollbackTargetDisksCollection res = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollback.RollbackTargetDisksCollection>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GetTargetDisks", serviceParameters);
                    logger.EndMark(logId);
                    return res;
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetTargetDisks()"); 
                    // HTTP POST with the target as the body, expecting a
                    // RollbackTargetDisksCollection back.
                    Replay.Core.Contracts.Rollback.RollbackTargetDisksCollection res = this.ExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackTargetDisksCollection, Replay.Core.Contracts.Rollback.RollbackTarget>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           target,
                                                                                                           "POST");
                    // An exception from the send bypasses this EndMark and propagates unchanged.
                    logger.EndMark(logId);
                    return res;
               }
    }
    
    /// <summary>
    /// Task-returning form of GetTargetDisks. It shares the label "GetTargetDisks()" with the
    /// synchronous method, so timings for both forms appear under one name.
    /// </summary>
    public Task<Replay.Core.Contracts.Rollback.RollbackTargetDisksCollection> StartGetTargetDisks(Replay.Core.Contracts.Rollback.RollbackTarget target)
    {
        UriTemplate uriTemplate = new UriTemplate("targetDisks");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(target);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetTargetDisks()"); ;
                    Task<Replay.Core.Contracts.Rollback.RollbackTargetDisksCollection> task = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollback.RollbackTargetDisksCollection>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GetTargetDisks", serviceParameters);
                    // The continuation is attached after StartMark, so a task that is already
                    // complete when returned still has its mark closed; ContinueWith on a finished
                    // task schedules the lambda right away.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetTargetDisks()"); ;
                    // Same "targetDisks" route and POST body as the synchronous HTTP branch,
                    // returned as a Task.
                    Task<Replay.Core.Contracts.Rollback.RollbackTargetDisksCollection> task = this.StartExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackTargetDisksCollection, Replay.Core.Contracts.Rollback.RollbackTarget>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           target,
                                                                                                           "POST");
                    // The continuation runs even for a faulted or cancelled request, so a failed
                    // send still ends its mark, unlike the synchronous form where an exception
                    // skips EndMark.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Returns a single RollbackTargetInfo for a target rather than a collection. It is otherwise
    /// built exactly like the disk and volume queries.
    /// </summary>
    public Replay.Core.Contracts.Rollback.RollbackTargetInfo GetTargetInfo(Replay.Core.Contracts.Rollback.RollbackTarget target)
    {
        // Fixed route "targetInfo" with no placeholders.
        UriTemplate uriTemplate = new UriTemplate("targetInfo");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(target);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetTargetInfo()"); 
                    // In-memory dispatch of "GetTargetInfo" with the target as its only positional
                    // argument.
                    Replay.Core.Contracts.Rollback.RollbackTargetInfo res = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollback.RollbackTargetInfo>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GetTargetInfo", serviceParameters);
                    logger.EndMark(logId);
                    return res;
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetTargetInfo()"); 
                    // POSTs the target as the body and expects a RollbackTargetInfo.
                    Replay.Core.Contracts.Rollback.RollbackTargetInfo res = this.ExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackTargetInfo, Replay.Core.Contracts.Rollback.RollbackTarget>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           target,
                                                                                                           "POST");
                    logger.EndMark(logId);
                    return res;
               }
    }
    
    /// <summary>
    /// Task-returning form of GetTargetInfo with the same route, body, verb and label.
    /// </summary>
    public Task<Replay.Core.Contracts.Rollback.RollbackTargetInfo> StartGetTargetInfo(Replay.Core.Contracts.Rollback.RollbackTarget target)
    {
        UriTemplate uriTemplate = new UriTemplate("targetInfo");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(target);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetTargetInfo()"); ;
                    // Typed Task of RollbackTargetInfo from the in-memory path.
                    Task<Replay.Core.Contracts.Rollback.RollbackTargetInfo> task = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollback.RollbackTargetInfo>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GetTargetInfo", serviceParameters);
                    // Closes the mark when the task finishes in any state; the continuation's own
                    // task is dropped.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetTargetInfo()"); ;
                    // HTTP form bound to "targetInfo" under this.Uri with the target posted as the
                    // body.
                    Task<Replay.Core.Contracts.Rollback.RollbackTargetInfo> task = this.StartExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackTargetInfo, Replay.Core.Contracts.Rollback.RollbackTarget>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           target,
                                                                                                           "POST");
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Submits a rollback job. The argument is a RollbackJobRequest, the same type accepted by the
    /// validation methods below and by GetDatabasesForRemount, so one request object can be checked
    /// and then sent here. The response comes back as a StartRollbackResponse.
    /// </summary>
    public Replay.Core.Contracts.Rollback.StartRollbackResponse StartRollback(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        // The route is "target", not the operation name, so the label and the in-memory dispatch
        // name "StartRollback" are the only places this method name appears.
        UriTemplate uriTemplate = new UriTemplate("target");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        // The request object is the single positional argument for the in-memory dispatch.
        serviceParameters.Add(request);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.StartRollback()"); 
                    // In-memory dispatch under the operation name "StartRollback", typed as
                    // StartRollbackResponse.
                    Replay.Core.Contracts.Rollback.StartRollbackResponse res = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollback.StartRollbackResponse>("Replay.Core.Contracts.Rollback.IRollbackManagement", "StartRollback", serviceParameters);
                    logger.EndMark(logId);
                    return res;
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.StartRollback()"); 
                    // POSTs the whole job request as the body to the "target" route; response type
                    // first, body type second.
                    Replay.Core.Contracts.Rollback.StartRollbackResponse res = this.ExecuteServiceCall<Replay.Core.Contracts.Rollback.StartRollbackResponse, Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           request,
                                                                                                           "POST");
                    // Skipped if the send throws, so a failed submission leaves only the StartMark
                    // for this id.
                    logger.EndMark(logId);
                    return res;
               }
    }
    
    /// <summary>
    /// Task-returning form of StartRollback. Its performance label is "StartRollback()", the same
    /// as the synchronous method, so reports show both under one name even though this method's own
    /// name differs.
    /// </summary>
    public Task<Replay.Core.Contracts.Rollback.StartRollbackResponse> StartStartRollback(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("target");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    // Label matches the contract operation rather than this method's name, as
                    // explained on the declaration.
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.StartRollback()"); ;
                    // Dispatches the same "StartRollback" operation as the synchronous form; only
                    // the Task wrapper differs.
                    Task<Replay.Core.Contracts.Rollback.StartRollbackResponse> task = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollback.StartRollbackResponse>("Replay.Core.Contracts.Rollback.IRollbackManagement", "StartRollback", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.StartRollback()"); ;
                    // Same "target" route, POST verb and job request body as the synchronous form,
                    // returned as a Task of StartRollbackResponse.
                    Task<Replay.Core.Contracts.Rollback.StartRollbackResponse> task = this.StartExecuteServiceCall<Replay.Core.Contracts.Rollback.StartRollbackResponse, Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           request,
                                                                                                           "POST");
                    // Runs once the submission task ends, whatever its outcome, and ends the mark
                    // opened above.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Submits a rollback job described by a CloudRollbackJobRequest instead of a
    /// RollbackJobRequest, but returns the same StartRollbackResponse type as StartRollback.
    /// Callers can therefore handle both submissions with one response path.
    /// </summary>
    public Replay.Core.Contracts.Rollback.StartRollbackResponse StartRollbackFromCloud(Replay.Core.Contracts.Rollback.CloudRollbackJobRequest request)
    {
        // Route spelled like the operation name, unlike StartRollback's "target".
        UriTemplate uriTemplate = new UriTemplate("startRollbackFromCloud");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.StartRollbackFromCloud()"); 
                    // In-memory dispatch named "StartRollbackFromCloud" with the cloud request as
                    // the only positional argument.
                    Replay.Core.Contracts.Rollback.StartRollbackResponse res = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollback.StartRollbackResponse>("Replay.Core.Contracts.Rollback.IRollbackManagement", "StartRollbackFromCloud", serviceParameters);
                    logger.EndMark(logId);
                    return res;
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.StartRollbackFromCloud()"); 
                    // Body type argument is CloudRollbackJobRequest, so the request is sent in
                    // that type's form rather than as a RollbackJobRequest.
                    Replay.Core.Contracts.Rollback.StartRollbackResponse res = this.ExecuteServiceCall<Replay.Core.Contracts.Rollback.StartRollbackResponse, Replay.Core.Contracts.Rollback.CloudRollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           request,
                                                                                                           "POST");
                    logger.EndMark(logId);
                    return res;
               }
    }
    
    /// <summary>
    /// Task-returning form of StartRollbackFromCloud, labelled "StartRollbackFromCloud()" like its
    /// synchronous twin.
    /// </summary>
    public Task<Replay.Core.Contracts.Rollback.StartRollbackResponse> StartStartRollbackFromCloud(Replay.Core.Contracts.Rollback.CloudRollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("startRollbackFromCloud");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.StartRollbackFromCloud()"); ;
                    // Task of StartRollbackResponse from the in-memory path, matching
                    // StartStartRollback's return type.
                    Task<Replay.Core.Contracts.Rollback.StartRollbackResponse> task = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Rollback.StartRollbackResponse>("Replay.Core.Contracts.Rollback.IRollbackManagement", "StartRollbackFromCloud", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.StartRollbackFromCloud()"); ;
                    // POSTs the cloud request to "startRollbackFromCloud" and returns the pending
                    // response as a Task.
                    Task<Replay.Core.Contracts.Rollback.StartRollbackResponse> task = this.StartExecuteServiceCall<Replay.Core.Contracts.Rollback.StartRollbackResponse, Replay.Core.Contracts.Rollback.CloudRollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           request,
                                                                                                           "POST");
                    // Closes the mark when the submission task completes, faults or is cancelled.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Resumes a rollback job identified by a string. Unlike the object-argument methods, the key
    /// travels in the URL path and the HTTP request carries no body. Nothing is returned, so a
    /// successful call shows only as a normal return.
    /// </summary>
    public void ResumeRollback(string jobId)
    {
        // {jobId} is a path placeholder. BindByName looks it up by name in the collection filled
        // on the next line, so the key there must keep exactly this spelling.
        UriTemplate uriTemplate = new UriTemplate("targetResume/{jobId}");
        NameValueCollection queryParams = new NameValueCollection();
        // Despite the variable name, this entry fills the path segment, not a query string. The
        // value goes through ParameterEncoder.Encode first. If the encoded id were 42, the bound
        // route would end in targetResume/42 under this.Uri.
        queryParams.Add("jobId", global::WCFClientBase.ParameterEncoder.Encode(jobId));
        List<object> serviceParameters = new List<object>();
        // The in-memory path receives the raw jobId, not the encoded form, so any change made by
        // Encode applies only to the HTTP route.
        serviceParameters.Add(jobId);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ResumeRollback()"); 
                    // Non-generic call, because the operation returns nothing. It is dispatched by
                    // the name "ResumeRollback" with the raw id.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ResumeRollback", serviceParameters);
                    logger.EndMark(logId);
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ResumeRollback()"); 
                    // Overload with only an address and a verb. The id reaches the server solely
                    // through the bound path, and no body is sent with this POST.
                    this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           "POST");
                    logger.EndMark(logId);
               }
    }
    
    /// <summary>
    /// Task-returning form of ResumeRollback. It builds the same encoded path segment and sends the
    /// same bodiless POST, under the same label.
    /// </summary>
    public Task StartResumeRollback(string jobId)
    {
        UriTemplate uriTemplate = new UriTemplate("targetResume/{jobId}");
        NameValueCollection queryParams = new NameValueCollection();
        // Same encoding step as the synchronous form. The encoded value is used only by the HTTP
        // branch, while the in-memory branch gets the raw id through the positional list.
        queryParams.Add("jobId", global::WCFClientBase.ParameterEncoder.Encode(jobId));
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(jobId);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ResumeRollback()"); ;
                    // Plain Task, because the operation returns no value; completion or fault is
                    // the only outcome the caller sees.
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ResumeRollback", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ResumeRollback()"); ;
                    // Bodiless POST to the bound "targetResume/{jobId}" route, returned as a Task.
                    Task task = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           "POST");
                    // Ends the mark on completion in any state; the caller's task is the one from
                    // StartExecuteServiceCall.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Asks for a partition plan from an AutoPartitionRequest and returns a PartitionPlanResult.
    /// That is exactly the type ValidatePartitionPlan takes, so a generated plan can be passed
    /// straight back for validation.
    /// </summary>
    public Replay.Common.Contracts.Rollback.PartitionPlanResult GeneratePartitionPlan(Replay.Core.Contracts.Rollback.AutoPartitionRequest request)
    {
        // Route "autoPartition". The validation call further down uses "autoPartition/validate", a
        // nested route under this one.
        UriTemplate uriTemplate = new UriTemplate("autoPartition");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GeneratePartitionPlan()"); 
                    // In-memory dispatch of "GeneratePartitionPlan" typed as PartitionPlanResult
                    // from the Common rollback contracts.
                    Replay.Common.Contracts.Rollback.PartitionPlanResult res = this.ExecuteInMemoryServiceCall<Replay.Common.Contracts.Rollback.PartitionPlanResult>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GeneratePartitionPlan", serviceParameters);
                    logger.EndMark(logId);
                    return res;
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GeneratePartitionPlan()"); 
                    // POSTs the AutoPartitionRequest and expects a PartitionPlanResult; response
                    // type first, body type second.
                    Replay.Common.Contracts.Rollback.PartitionPlanResult res = this.ExecuteServiceCall<Replay.Common.Contracts.Rollback.PartitionPlanResult, Replay.Core.Contracts.Rollback.AutoPartitionRequest>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           request,
                                                                                                           "POST");
                    logger.EndMark(logId);
                    return res;
               }
    }
    
    /// <summary>
    /// Task-returning form of GeneratePartitionPlan with the same route, body and label.
    /// </summary>
    public Task<Replay.Common.Contracts.Rollback.PartitionPlanResult> StartGeneratePartitionPlan(Replay.Core.Contracts.Rollback.AutoPartitionRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("autoPartition");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GeneratePartitionPlan()"); ;
                    // Same dispatch name and argument list as the synchronous form, wrapped in a
                    // Task of PartitionPlanResult.
                    Task<Replay.Common.Contracts.Rollback.PartitionPlanResult> task = this.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Rollback.PartitionPlanResult>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GeneratePartitionPlan", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GeneratePartitionPlan()"); ;
                    // HTTP form posting the request to "autoPartition" and returning the pending
                    // plan as a Task.
                    Task<Replay.Common.Contracts.Rollback.PartitionPlanResult> task = this.StartExecuteServiceCall<Replay.Common.Contracts.Rollback.PartitionPlanResult, Replay.Core.Contracts.Rollback.AutoPartitionRequest>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           request,
                                                                                                           "POST");
                    // Closes the mark once plan generation finishes, fails or is cancelled.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Sends a PartitionPlanResult back for checking and returns nothing. Any rejection can reach
    /// the caller only if the base call surfaces it, for example as an exception; with no such
    /// exception the method simply returns.
    /// </summary>
    public void ValidatePartitionPlan(Replay.Common.Contracts.Rollback.PartitionPlanResult partitionPlan)
    {
        // Nested route under "autoPartition" with no placeholders.
        UriTemplate uriTemplate = new UriTemplate("autoPartition/validate");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(partitionPlan);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidatePartitionPlan()"); 
                    // Non-generic in-memory call because the operation has no result; the plan is
                    // the only positional argument.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidatePartitionPlan", serviceParameters);
                    logger.EndMark(logId);
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidatePartitionPlan()"); 
                    // Single type argument here is the body type, not a response type, since
                    // nothing is read back. The plan is posted as the body.
                    this.ExecuteServiceCall<Replay.Common.Contracts.Rollback.PartitionPlanResult>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           partitionPlan,
                                                                                                           "POST");
                    logger.EndMark(logId);
               }
    }
    
    /// <summary>
    /// Task-returning form of ValidatePartitionPlan. The returned Task carries no value, only
    /// completion or failure.
    /// </summary>
    public Task StartValidatePartitionPlan(Replay.Common.Contracts.Rollback.PartitionPlanResult partitionPlan)
    {
        UriTemplate uriTemplate = new UriTemplate("autoPartition/validate");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(partitionPlan);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidatePartitionPlan()"); ;
                    // Plain Task from the in-memory path for the void operation.
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidatePartitionPlan", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidatePartitionPlan()"); ;
                    // Posts the plan to "autoPartition/validate"; the one type argument again
                    // names the body.
                    Task task = this.StartExecuteServiceCall<Replay.Common.Contracts.Rollback.PartitionPlanResult>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           partitionPlan,
                                                                                                           "POST");
                    // Ends the mark whether validation completes or faults.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Takes the same RollbackJobRequest used to start a rollback and returns a
    /// RemountDatabasesResponse, so the databases affected by a job can be listed before it is
    /// submitted.
    /// </summary>
    public Replay.Common.Contracts.Rollback.RemountDatabasesResponse GetDatabasesForRemount(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        // Fixed route "databasesForRemount" with no placeholders.
        UriTemplate uriTemplate = new UriTemplate("databasesForRemount");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetDatabasesForRemount()"); 
                    // In-memory dispatch of "GetDatabasesForRemount", typed as
                    // RemountDatabasesResponse.
                    Replay.Common.Contracts.Rollback.RemountDatabasesResponse res = this.ExecuteInMemoryServiceCall<Replay.Common.Contracts.Rollback.RemountDatabasesResponse>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GetDatabasesForRemount", serviceParameters);
                    logger.EndMark(logId);
                    return res;
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetDatabasesForRemount()"); 
                    // POSTs the job request and expects a RemountDatabasesResponse back.
                    Replay.Common.Contracts.Rollback.RemountDatabasesResponse res = this.ExecuteServiceCall<Replay.Common.Contracts.Rollback.RemountDatabasesResponse, Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           request,
                                                                                                           "POST");
                    logger.EndMark(logId);
                    return res;
               }
    }
    
    /// <summary>
    /// Task-returning form of GetDatabasesForRemount, labelled the same as its synchronous twin.
    /// </summary>
    public Task<Replay.Common.Contracts.Rollback.RemountDatabasesResponse> StartGetDatabasesForRemount(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("databasesForRemount");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetDatabasesForRemount()"); ;
                    // Task of RemountDatabasesResponse from the in-memory path.
                    Task<Replay.Common.Contracts.Rollback.RemountDatabasesResponse> task = this.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Rollback.RemountDatabasesResponse>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GetDatabasesForRemount", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetDatabasesForRemount()"); ;
                    // Same route and job request body as the synchronous HTTP branch, returned as
                    // a Task.
                    Task<Replay.Common.Contracts.Rollback.RemountDatabasesResponse> task = this.StartExecuteServiceCall<Replay.Common.Contracts.Rollback.RemountDatabasesResponse, Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           request,
                                                                                                           "POST");
                    // Closes the mark when the lookup task ends in any state.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Void operation keyed by an agent id string. It follows the same pattern as ResumeRollback:
    /// the id goes into the URL path on the HTTP branch, and the raw string goes into the
    /// positional list on the in-memory branch.
    /// </summary>
    public void CheckJobByAgentId(string agentId)
    {
        // {agentId} must match the key added on the next line, because BindByName fills
        // placeholders by name.
        UriTemplate uriTemplate = new UriTemplate("checkJobByAgentId/{agentId}");
        NameValueCollection queryParams = new NameValueCollection();
        // The encoded id fills the path segment. The collection's name suggests a query string,
        // but the template places the value in the path.
        queryParams.Add("agentId", global::WCFClientBase.ParameterEncoder.Encode(agentId));
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(agentId);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.CheckJobByAgentId()"); 
                    // Dispatches "CheckJobByAgentId" with the unencoded agent id.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "CheckJobByAgentId", serviceParameters);
                    logger.EndMark(logId);
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.CheckJobByAgentId()"); 
                    // Bodiless POST; the only data sent is the encoded id in the bound path.
                    this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           "POST");
                    logger.EndMark(logId);
               }
    }
    
    /// <summary>
    /// Task-returning form of CheckJobByAgentId with the same encoded path and bodiless POST.
    /// </summary>
    public Task StartCheckJobByAgentId(string agentId)
    {
        UriTemplate uriTemplate = new UriTemplate("checkJobByAgentId/{agentId}");
        NameValueCollection queryParams = new NameValueCollection();
        // Encoded for the HTTP route only; the in-memory branch takes the raw id from the list.
        queryParams.Add("agentId", global::WCFClientBase.ParameterEncoder.Encode(agentId));
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(agentId);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.CheckJobByAgentId()"); ;
                    // Plain Task because the operation returns nothing.
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "CheckJobByAgentId", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.CheckJobByAgentId()"); ;
                    // Bodiless POST to "checkJobByAgentId/{agentId}" with the encoded value
                    // substituted.
                    Task task = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           "POST");
                    // Ends the mark once the check finishes, faults or is cancelled.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Void operation keyed by the string parameter agentIp, sent in the path under the route
    /// "checkJobByRrcIp".
    /// </summary>
    public void CheckJobByRrcIp(string agentIp)
    {
        // The placeholder is named agentIp to match the parameter. The dictionary key on the next
        // line must use the same spelling for BindByName to fill it.
        UriTemplate uriTemplate = new UriTemplate("checkJobByRrcIp/{agentIp}");
        NameValueCollection queryParams = new NameValueCollection();
        queryParams.Add("agentIp", global::WCFClientBase.ParameterEncoder.Encode(agentIp));
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(agentIp);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.CheckJobByRrcIp()"); 
                    // In-memory dispatch named "CheckJobByRrcIp" with the raw, unencoded string.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "CheckJobByRrcIp", serviceParameters);
                    logger.EndMark(logId);
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.CheckJobByRrcIp()"); 
                    // Bodiless POST; the encoded value in the path is all the server receives.
                    this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           "POST");
                    logger.EndMark(logId);
               }
    }
    
    /// <summary>
    /// Task-returning form of CheckJobByRrcIp with the same route, encoding and label.
    /// </summary>
    public Task StartCheckJobByRrcIp(string agentIp)
    {
        UriTemplate uriTemplate = new UriTemplate("checkJobByRrcIp/{agentIp}");
        NameValueCollection queryParams = new NameValueCollection();
        // Same encoding step; only the HTTP branch reads this collection.
        queryParams.Add("agentIp", global::WCFClientBase.ParameterEncoder.Encode(agentIp));
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(agentIp);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.CheckJobByRrcIp()"); ;
                    // Plain Task for the void operation on the in-memory path.
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "CheckJobByRrcIp", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.CheckJobByRrcIp()"); ;
                    // Bodiless POST to the bound route, returned as a Task.
                    Task task = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           "POST");
                    // Closes the mark after the check task finishes in any state.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// First of a run of void checks that all take the RollbackJobRequest later passed to
    /// StartRollback and differ only in route, label and dispatch name. They return nothing, so
    /// only an exception from the base call can carry a failed check back to the caller.
    /// </summary>
    public void ValidateSystemVolumeExistence(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        // Route spelled like the operation name with a lowercase first letter.
        UriTemplate uriTemplate = new UriTemplate("validateSystemVolumeExistence");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateSystemVolumeExistence()"); 
                    // Non-generic in-memory call with the job request as the sole positional
                    // argument.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidateSystemVolumeExistence", serviceParameters);
                    logger.EndMark(logId);
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateSystemVolumeExistence()"); 
                    // Single type argument names the posted body; no response value is read.
                    this.ExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           request,
                                                                                                           "POST");
                    logger.EndMark(logId);
               }
    }
    
    /// <summary>
    /// Task-returning form of ValidateSystemVolumeExistence; the Task signals only completion or
    /// failure.
    /// </summary>
    public Task StartValidateSystemVolumeExistence(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("validateSystemVolumeExistence");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateSystemVolumeExistence()"); ;
                    // Plain Task from the in-memory dispatch of "ValidateSystemVolumeExistence".
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidateSystemVolumeExistence", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateSystemVolumeExistence()"); ;
                    // Posts the job request to "validateSystemVolumeExistence" and returns the
                    // pending Task.
                    Task task = this.StartExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           request,
                                                                                                           "POST");
                    // Ends the mark whether the check passes, throws or is cancelled.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Void check over a RollbackJobRequest sent to "validateBiosType"; it has the same shape as
    /// the other validation methods.
    /// </summary>
    public void ValidateBiosType(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("validateBiosType");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateBiosType()"); 
                    // In-memory dispatch under "ValidateBiosType" with the job request.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidateBiosType", serviceParameters);
                    logger.EndMark(logId);
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateBiosType()"); 
                    // POSTs the job request; the one type argument is the body type.
                    this.ExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           request,
                                                                                                           "POST");
                    logger.EndMark(logId);
               }
    }
    
    /// <summary>
    /// Task-returning form of ValidateBiosType with the same route and label.
    /// </summary>
    public Task StartValidateBiosType(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("validateBiosType");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateBiosType()"); ;
                    // Plain Task for the void in-memory operation.
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidateBiosType", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateBiosType()"); ;
                    Task task = this.StartExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           request,
                                                                                                           "POST");
                    // Closes the mark once the check task ends in any state.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Void check over a RollbackJobRequest posted to "validatePartitionTypes".
    /// </summary>
    public void ValidatePartitionTypes(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("validatePartitionTypes");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidatePartitionTypes()"); 
                    // Dispatches "ValidatePartitionTypes" with the job request as the only
                    // argument.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidatePartitionTypes", serviceParameters);
                    logger.EndMark(logId);
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidatePartitionTypes()"); 
                    // Body-only POST; whatever the server sends back is not read.
                    this.ExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           request,
                                                                                                           "POST");
                    logger.EndMark(logId);
               }
    }
    
    /// <summary>
    /// Task-returning form of ValidatePartitionTypes.
    /// </summary>
    public Task StartValidatePartitionTypes(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("validatePartitionTypes");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidatePartitionTypes()"); ;
                    // Plain Task from the in-memory path; no value is produced.
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidatePartitionTypes", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidatePartitionTypes()"); ;
                    Task task = this.StartExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           request,
                                                                                                           "POST");
                    // Ends the mark once the task finishes, fails or is cancelled.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Void check over a RollbackJobRequest posted to "validatePartitionStyles". The name differs
    /// from ValidatePartitionTypes above by one word, and so do the route and the label.
    /// </summary>
    public void ValidatePartitionStyles(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("validatePartitionStyles");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidatePartitionStyles()"); 
                    // In-memory dispatch named "ValidatePartitionStyles"; confusing it with
                    // "ValidatePartitionTypes" would run the other check.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidatePartitionStyles", serviceParameters);
                    logger.EndMark(logId);
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidatePartitionStyles()"); 
                    // POSTs the job request to "validatePartitionStyles".
                    this.ExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           request,
                                                                                                           "POST");
                    logger.EndMark(logId);
               }
    }
    
    /// <summary>
    /// Task-returning form of ValidatePartitionStyles with the same route and label.
    /// </summary>
    public Task StartValidatePartitionStyles(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("validatePartitionStyles");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidatePartitionStyles()"); ;
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidatePartitionStyles", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidatePartitionStyles()"); ;
                    // Same route and body as the synchronous form, returned as a Task.
                    Task task = this.StartExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           request,
                                                                                                           "POST");
                    // Closes the mark when the check task ends in any state.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Void check over a RollbackJobRequest posted to "validateBootAndSystemArePrimary".
    /// </summary>
    public void ValidateBootAndSystemArePrimary(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("validateBootAndSystemArePrimary");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateBootAndSystemArePrimary()"); 
                    // Dispatches "ValidateBootAndSystemArePrimary" with the job request.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidateBootAndSystemArePrimary", serviceParameters);
                    logger.EndMark(logId);
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateBootAndSystemArePrimary()"); 
                    // Body-only POST; no response type is given.
                    this.ExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           request,
                                                                                                           "POST");
                    logger.EndMark(logId);
               }
    }
    
    /// <summary>
    /// Task-returning form of ValidateBootAndSystemArePrimary.
    /// </summary>
    public Task StartValidateBootAndSystemArePrimary(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("validateBootAndSystemArePrimary");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateBootAndSystemArePrimary()"); ;
                    // Plain Task from the in-memory dispatch.
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidateBootAndSystemArePrimary", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateBootAndSystemArePrimary()"); ;
                    Task task = this.StartExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           request,
                                                                                                           "POST");
                    // Ends the mark on completion, fault or cancellation.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Void check over the whole RollbackJobRequest, posted to "verifyRollbackRequest". Its name
    /// uses "Verify" where the others use "Validate", and its route follows the same spelling.
    /// </summary>
    public void VerifyRollbackRequest(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("verifyRollbackRequest");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.VerifyRollbackRequest()"); 
                    // In-memory dispatch under "VerifyRollbackRequest".
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "VerifyRollbackRequest", serviceParameters);
                    logger.EndMark(logId);
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.VerifyRollbackRequest()"); 
                    // POSTs the job request to "verifyRollbackRequest".
                    this.ExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           request,
                                                                                                           "POST");
                    logger.EndMark(logId);
               }
    }
    
    /// <summary>
    /// Task-returning form of VerifyRollbackRequest with the same route and label.
    /// </summary>
    public Task StartVerifyRollbackRequest(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("verifyRollbackRequest");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.VerifyRollbackRequest()"); ;
                    // Plain Task because the operation returns nothing.
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "VerifyRollbackRequest", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.VerifyRollbackRequest()"); ;
                    Task task = this.StartExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           request,
                                                                                                           "POST");
                    // Closes the mark once the verification task ends in any state.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Void check over a RollbackJobRequest. Its route "storagepool" does not follow the operation
    /// name, unlike the other validate routes, so the method name appears only in the label and the
    /// dispatch name.
    /// </summary>
    public void ValidateStoragePoolSettings(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        // Short route that differs from the operation name ValidateStoragePoolSettings.
        UriTemplate uriTemplate = new UriTemplate("storagepool");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateStoragePoolSettings()"); 
                    // In-memory dispatch uses the full operation name, not the route.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidateStoragePoolSettings", serviceParameters);
                    logger.EndMark(logId);
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateStoragePoolSettings()"); 
                    // POSTs the job request to "storagepool"; the one type argument names the
                    // body.
                    this.ExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           request,
                                                                                                           "POST");
                    logger.EndMark(logId);
               }
    }
    
    /// <summary>
    /// Task-returning form of ValidateStoragePoolSettings, posting to the same "storagepool" route.
    /// </summary>
    public Task StartValidateStoragePoolSettings(Replay.Core.Contracts.Rollback.RollbackJobRequest request)
    {
        UriTemplate uriTemplate = new UriTemplate("storagepool");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(request);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateStoragePoolSettings()"); ;
                    // Plain Task from the in-memory dispatch of "ValidateStoragePoolSettings".
                    Task task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Rollback.IRollbackManagement", "ValidateStoragePoolSettings", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.ValidateStoragePoolSettings()"); ;
                    Task task = this.StartExecuteServiceCall<Replay.Core.Contracts.Rollback.RollbackJobRequest>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           request,
                                                                                                           "POST");
                    // Ends the mark whether the settings check completes or fails.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    
    /// <summary>
    /// Returns a StringCollection for a rollback target, using the CollectionDataContracts type
    /// imported at the top rather than a rollback-specific result. The target is posted as the
    /// body, like the other target queries.
    /// </summary>
    public Replay.Common.Contracts.CollectionDataContracts.StringCollection GetDependentHyperVVirtualMachines(Replay.Core.Contracts.Rollback.RollbackTarget target)
    {
        // The route "dependentVirtualMachines" drops the HyperV part that the operation name
        // carries.
        UriTemplate uriTemplate = new UriTemplate("dependentVirtualMachines");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(target);        
        if (DoInMemoryCalls)
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetDependentHyperVVirtualMachines()"); 
                    // In-memory dispatch under the full name "GetDependentHyperVVirtualMachines",
                    // typed as StringCollection.
                    Replay.Common.Contracts.CollectionDataContracts.StringCollection res = this.ExecuteInMemoryServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GetDependentHyperVVirtualMachines", serviceParameters);
                    logger.EndMark(logId);
                    return res;
                }
                else
                {
                    WebPerformanceLogger logger = WebPerformanceLogger.Current;
                    string logId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetDependentHyperVVirtualMachines()"); 
                    // POSTs the target and expects a StringCollection back; response type first,
                    // body type second.
                    Replay.Common.Contracts.CollectionDataContracts.StringCollection res = this.ExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection, Replay.Core.Contracts.Rollback.RollbackTarget>(uriTemplate.BindByName(this.Uri, queryParams), 
                                                                                                           target,
                                                                                                           "POST");
                    logger.EndMark(logId);
                    return res;
               }
    }
    
    /// <summary>
    /// Task-returning form of GetDependentHyperVVirtualMachines with the same route, body and
    /// label.
    /// </summary>
    public Task<Replay.Common.Contracts.CollectionDataContracts.StringCollection> StartGetDependentHyperVVirtualMachines(Replay.Core.Contracts.Rollback.RollbackTarget target)
    {
        UriTemplate uriTemplate = new UriTemplate("dependentVirtualMachines");
        NameValueCollection queryParams = new NameValueCollection();
        List<object> serviceParameters = new List<object>();
        serviceParameters.Add(target);        
                if (DoInMemoryCalls)
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetDependentHyperVVirtualMachines()"); ;
                    // Task of StringCollection from the in-memory path.
                    Task<Replay.Common.Contracts.CollectionDataContracts.StringCollection> task = this.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>("Replay.Core.Contracts.Rollback.IRollbackManagement", "GetDependentHyperVVirtualMachines", serviceParameters);
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
                }
                else
                {
                    WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                    string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                    performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Rollback.IRollbackManagement.GetDependentHyperVVirtualMachines()"); ;
                    // Same route and target body as the synchronous HTTP branch, returned as a
                    // Task.
                    Task<Replay.Common.Contracts.CollectionDataContracts.StringCollection> task = this.StartExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection, Replay.Core.Contracts.Rollback.RollbackTarget>(uriTemplate.BindByName(this.Uri, queryParams),
                                                                                                           target,
                                                                                                           "POST");
                    // Closes the mark when the lookup task ends, in any final state.
                    task.ContinueWith(t => performanceLogger.EndMark(tag));
                    return task;
               }
    }
    }
}
