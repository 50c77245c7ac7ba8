/*
 * Turns each cloud operation of the core service into a client method: listing containers, items,
 * folders and files; upload and download jobs; stored cloud accounts; the cloud configuration;
 * region lists; an EC2 environment; and an Amazon Glacier job lookup. Every service operation has
 * a blocking form and a Start… form that returns a Task, and each GET operation also has a Cached…
 * form that passes a known ETag. Each method builds two inputs: a relative UriTemplate with
 * encoded path values for the HTTP route, and a separate list of raw argument values for the
 * in-process route. DoInMemoryCalls, set once in the constructor, picks the route for the
 * non-cached methods. Each operation call is wrapped in a StartMark/EndMark pair that shares one
 * tag on the current WebPerformanceLogger.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

using WCFClientBase;

using Replay.Core.Contracts.Backup.Locations;
using Replay.Common.Contracts.Cloud;
using Replay.Common.Contracts.Cloud.Amazon.Glacier;
using Replay.Common.Contracts.Cloud.Rackspace;
using Replay.Common.Contracts.Cloud.WindowsAzure;
using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;
using Replay.Core.Contracts.Cloud;
using Replay.Common.Contracts.Virtualization.EC2;
using Replay.Profiling;

namespace Replay.Core.Client
{
  /// <summary>
  /// Keeps no fields of its own; the base address, both executors, the two flags and
  /// ResetConnection(Uri) are inherited from ClientBase. The constructor is internal, so instances
  /// can only be created from inside this assembly. All routes used below are relative to the
  /// cloud/ root that the constructor passes to the base.
  /// </summary>
  public class CloudManagementCoreClient : ClientBase, ICloudManagementCoreClient
  {
    /// <summary>
    /// The base receives new Uri(uri, "cloud/"), which follows the standard relative-URI rules. A
    /// root ending in …/core/ becomes …/core/cloud/. A root ending in …/core, with no trailing
    /// slash, loses its last segment and becomes …/cloud/. Every template below is bound against
    /// that result, so "items" resolves to …/cloud/items. The trailing slash on "cloud/" also
    /// matters: without it, each bound route would replace the cloud segment instead of going
    /// beneath it.
    /// </summary>
    internal CloudManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
      : base(clientProxy, new Uri(uri, "cloud/"))
    {
      // Read by each non-cached method to choose between the in-process dispatch and HTTP. The
      // value does not change after construction, so a given instance always sends a given
      // operation down the same branch. The Cached… methods never read it.
      DoInMemoryCalls = doInMemoryCalls;
      // An inherited setting that is only assigned here; no method in this class reads it again.
      IncludeTimestampIntoRequest = includeTimestampIntoRequest;
    }

    /// <summary>
    /// Rebuilds the base connection using Uri, which is the cloud/ root formed in the constructor
    /// rather than the address the caller originally passed in.
    /// </summary>
    public void ResetConnection()
    {
      ResetConnection(Uri);
    }

    
    /// <summary>
    /// Lists the containers of one stored cloud account and returns them as a CloudItemCollection.
    /// The account id is used twice: encoded into the containers/{accountId} path for HTTP, and raw
    /// in parameterValues for the in-process call. A change to how the id is passed must therefore
    /// be made on both branches.
    /// </summary>
    public CloudItemCollection ListContainers(string accountId)
    {
      // The {accountId} variable must have a matching key in parameters. Binding fails when a
      // template variable has no value, so renaming either the variable or the key alone breaks
      // the HTTP branch.
      var uriTemplate = new UriTemplate("containers/{accountId}");

      var parameters = new NameValueCollection();

      // Only the encoded form goes into the path. The in-memory branch never sees this collection
      // and receives the unencoded id from the list below instead.
      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      // These are the positional arguments for the in-process call, and their order follows this
      // method's own parameter order. Here there is a single string.
      parameterValues.Add(accountId);

      // Both branches produce the same CloudItemCollection type. They differ only in transport: a
      // named dispatch with raw arguments, or a GET to the bound URL.
      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        // A fresh Guid string is used as the tag only when the current logger is a
        // WebPerformanceLoggerImplementation. Any other logger gets string.Empty, so with such a
        // logger concurrent calls all share the same empty tag.
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        // The mark category is "WCF" and the mark name is the contract-qualified operation name.
        // The name is the same on both branches, so in-process and HTTP timings for ListContainers
        // are recorded under one label.
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListContainers()");
        // Dispatches by a contract name string and an operation name string, together with the raw
        // argument list. uriTemplate and parameters play no part on this branch.
        CloudItemCollection result = ExecuteInMemoryServiceCall<CloudItemCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "ListContainers", parameterValues);
        // Passing the same tag that StartMark received lets the logger pair the two marks.
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListContainers()");
        // BindByName appends the bound relative path to Uri. For example, accountId abc under a
        // root of …/cloud/ gives …/cloud/containers/abc, which is fetched with GET and read back
        // as a CloudItemCollection.
        CloudItemCollection result = ExecuteServiceCall<CloudItemCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task-returning form of ListContainers, using the same routes and arguments. It returns the
    /// executor's task at once instead of waiting. The performance mark is opened now and closed
    /// later by a continuation.
    /// </summary>
    public Task<CloudItemCollection> StartListContainers(string accountId)
    {
      var uriTemplate = new UriTemplate("containers/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListContainers()");
        Task<CloudItemCollection> result = StartExecuteInMemoryServiceCall<CloudItemCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "ListContainers", parameterValues);
        // ContinueWith with no options runs once the task finishes in any state, including faulted
        // or canceled, so the mark is closed either way. The continuation's own task is discarded.
        // The caller receives the original task and therefore sees its result or exception, not
        // the continuation's.
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListContainers()");
        // Same bound URL and GET as the blocking form, but through StartExecuteServiceCall, so
        // this line returns before the response arrives.
        Task<CloudItemCollection> result = StartExecuteServiceCall<CloudItemCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }

    /// <summary>
    /// Conditional fetch of the container list. It always goes over HTTP with knownETag, whatever
    /// DoInMemoryCalls says. It returns a CachedResponse&lt;CloudItemCollection&gt; wrapper instead
    /// of the bare collection.
    /// </summary>
    public CachedResponse<CloudItemCollection> CachedListContainers(string accountId, string knownETag)
    {
      var uriTemplate = new UriTemplate("containers/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListContainers()");
      // The three-argument ExecuteServiceCall overload takes the known ETag after the verb, and
      // its result type is CachedResponse<T> rather than T. The route is the same
      // containers/{accountId} GET that ListContainers uses.
      CachedResponse<CloudItemCollection> result = ExecuteServiceCall<CloudItemCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      performanceLogger.EndMark(tag);
      return result;
    }

    /// <summary>
    /// Task form of CachedListContainers, also HTTP-only. As in the other Start… methods, the
    /// returned task is the executor's own, and the mark closes in a separate continuation.
    /// </summary>
    public Task<CachedResponse<CloudItemCollection>> StartCachedListContainers(string accountId, string knownETag)
    {
      var uriTemplate = new UriTemplate("containers/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListContainers()");
      // StartExecuteServiceCall with a known ETag yields
      // Task<CachedResponse<CloudItemCollection>>, so callers must unwrap both the task and the
      // cache wrapper.
      Task<CachedResponse<CloudItemCollection>> result = StartExecuteServiceCall<CloudItemCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      result.ContinueWith(t => performanceLogger.EndMark(tag));
      return result;
    }
    
    /// <summary>
    /// Lists the items under a CloudLocation. The location object is not placed in the path. The
    /// HTTP branch sends it as the body of a POST to the fixed items route, and the in-process
    /// branch passes the same object as its only argument.
    /// </summary>
    public CloudItemCollection ListItems(CloudLocation cloudLocation)
    {
      // The template has no variables, so the empty parameters collection binds cleanly. Adding a
      // {name} segment here would also need a matching key in parameters.
      var uriTemplate = new UriTemplate("items");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      // The same object reference is handed to the in-process call and, on the HTTP branch,
      // serialized as the request body.
      parameterValues.Add(cloudLocation);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        // ListItems, ListFolders and ListFiles each record under their own mark name, even though
        // their request shapes are identical.
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListItems()");
        CloudItemCollection result = ExecuteInMemoryServiceCall<CloudItemCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "ListItems", parameterValues);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListItems()");
        // The first type argument is the response type and the second is the body type. The verb
        // is POST because the CloudLocation travels as the request body.
        CloudItemCollection result = ExecuteServiceCall<CloudItemCollection, CloudLocation>(uriTemplate.BindByName(Uri, parameters), cloudLocation, "POST");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of ListItems. Its routes, body and argument list match the blocking form, and the
    /// mark closes through the continuation.
    /// </summary>
    public Task<CloudItemCollection> StartListItems(CloudLocation cloudLocation)
    {
      var uriTemplate = new UriTemplate("items");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(cloudLocation);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListItems()");
        Task<CloudItemCollection> result = StartExecuteInMemoryServiceCall<CloudItemCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "ListItems", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListItems()");
        // Returns the in-flight POST task. The CloudLocation argument is referenced by the
        // request, so a caller should not change it until the task finishes.
        Task<CloudItemCollection> result = StartExecuteServiceCall<CloudItemCollection, CloudLocation>(uriTemplate.BindByName(Uri, parameters), cloudLocation, "POST");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }
    
    /// <summary>
    /// Same request shape as ListItems, but against the folders route and the ListFolders operation
    /// name. The CloudLocation is the body for HTTP and the single argument for the in-process
    /// call.
    /// </summary>
    public CloudItemCollection ListFolders(CloudLocation cloudLocation)
    {
      var uriTemplate = new UriTemplate("folders");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(cloudLocation);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListFolders()");
        CloudItemCollection result = ExecuteInMemoryServiceCall<CloudItemCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "ListFolders", parameterValues);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListFolders()");
        // POSTs the location to …/cloud/folders and reads back a CloudItemCollection, the same
        // result type that ListItems and ListFiles return.
        CloudItemCollection result = ExecuteServiceCall<CloudItemCollection, CloudLocation>(uriTemplate.BindByName(Uri, parameters), cloudLocation, "POST");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of ListFolders. It differs from the blocking form only in the Start… executors and
    /// in closing the mark when the task completes.
    /// </summary>
    public Task<CloudItemCollection> StartListFolders(CloudLocation cloudLocation)
    {
      var uriTemplate = new UriTemplate("folders");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(cloudLocation);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListFolders()");
        Task<CloudItemCollection> result = StartExecuteInMemoryServiceCall<CloudItemCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "ListFolders", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListFolders()");
        Task<CloudItemCollection> result = StartExecuteServiceCall<CloudItemCollection, CloudLocation>(uriTemplate.BindByName(Uri, parameters), cloudLocation, "POST");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }
    
    /// <summary>
    /// Same request shape as ListItems and ListFolders, against the files route. Of the three
    /// listing calls, only the route and operation name change.
    /// </summary>
    public CloudItemCollection ListFiles(CloudLocation cloudLocation)
    {
      var uriTemplate = new UriTemplate("files");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(cloudLocation);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListFiles()");
        CloudItemCollection result = ExecuteInMemoryServiceCall<CloudItemCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "ListFiles", parameterValues);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListFiles()");
        // POST to …/cloud/files with the CloudLocation as the body.
        CloudItemCollection result = ExecuteServiceCall<CloudItemCollection, CloudLocation>(uriTemplate.BindByName(Uri, parameters), cloudLocation, "POST");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of ListFiles. The returned task carries the CloudItemCollection, or the failure,
    /// from the chosen executor.
    /// </summary>
    public Task<CloudItemCollection> StartListFiles(CloudLocation cloudLocation)
    {
      var uriTemplate = new UriTemplate("files");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(cloudLocation);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListFiles()");
        Task<CloudItemCollection> result = StartExecuteInMemoryServiceCall<CloudItemCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "ListFiles", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.ListFiles()");
        Task<CloudItemCollection> result = StartExecuteServiceCall<CloudItemCollection, CloudLocation>(uriTemplate.BindByName(Uri, parameters), cloudLocation, "POST");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }
    
    /// <summary>
    /// Submits an UploadToCloudJobRequest and returns the Guid that the service produces for it.
    /// The whole request object is the body for HTTP and the single argument for the in-process
    /// call, so no part of it appears in the URL.
    /// </summary>
    public Guid StartUpload(UploadToCloudJobRequest request)
    {
      var uriTemplate = new UriTemplate("upload");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(request);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.StartUpload()");
        Guid result = ExecuteInMemoryServiceCall<Guid>("Miverex.Core.Contracts.Cloud.ICloudManagement", "StartUpload", parameterValues);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.StartUpload()");
        // The response type is Guid and the body type is UploadToCloudJobRequest, sent by POST to
        // …/cloud/upload.
        Guid result = ExecuteServiceCall<Guid, UploadToCloudJobRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of StartUpload. The name is the Start prefix applied to an operation that is
    /// itself called StartUpload, following the same pattern as StartListContainers. The mark name
    /// stays StartUpload().
    /// </summary>
    public Task<Guid> StartStartUpload(UploadToCloudJobRequest request)
    {
      var uriTemplate = new UriTemplate("upload");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(request);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.StartUpload()");
        Task<Guid> result = StartExecuteInMemoryServiceCall<Guid>("Miverex.Core.Contracts.Cloud.ICloudManagement", "StartUpload", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.StartUpload()");
        // The Guid is available only once the task completes.
        Task<Guid> result = StartExecuteServiceCall<Guid, UploadToCloudJobRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }
    
    /// <summary>
    /// Mirror of StartUpload for a DownloadFromCloudJobRequest, sent to the download route. It
    /// likewise returns the Guid produced by the service.
    /// </summary>
    public Guid StartDownload(DownloadFromCloudJobRequest request)
    {
      var uriTemplate = new UriTemplate("download");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(request);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.StartDownload()");
        Guid result = ExecuteInMemoryServiceCall<Guid>("Miverex.Core.Contracts.Cloud.ICloudManagement", "StartDownload", parameterValues);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.StartDownload()");
        // POST to …/cloud/download with the request as the body, read back as a Guid.
        Guid result = ExecuteServiceCall<Guid, DownloadFromCloudJobRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of StartDownload, named with the doubled prefix for the same reason as
    /// StartStartUpload.
    /// </summary>
    public Task<Guid> StartStartDownload(DownloadFromCloudJobRequest request)
    {
      var uriTemplate = new UriTemplate("download");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(request);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.StartDownload()");
        Task<Guid> result = StartExecuteInMemoryServiceCall<Guid>("Miverex.Core.Contracts.Cloud.ICloudManagement", "StartDownload", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.StartDownload()");
        Task<Guid> result = StartExecuteServiceCall<Guid, DownloadFromCloudJobRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }
    
    /// <summary>
    /// Stores a new CloudAccount by POSTing it to addConfigurationAccount and returns a Guid from
    /// the service. The other account methods below take the account id as a string instead.
    /// </summary>
    public Guid AddConfigurationAccount(CloudAccount account)
    {
      var uriTemplate = new UriTemplate("addConfigurationAccount");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(account);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.AddConfigurationAccount()");
        Guid result = ExecuteInMemoryServiceCall<Guid>("Miverex.Core.Contracts.Cloud.ICloudManagement", "AddConfigurationAccount", parameterValues);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.AddConfigurationAccount()");
        // The account is serialized as the body, so all of its fields, whatever they hold, travel
        // in the request rather than in the URL.
        Guid result = ExecuteServiceCall<Guid, CloudAccount>(uriTemplate.BindByName(Uri, parameters), account, "POST");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of AddConfigurationAccount. It yields the Guid when the POST or the in-process
    /// call finishes.
    /// </summary>
    public Task<Guid> StartAddConfigurationAccount(CloudAccount account)
    {
      var uriTemplate = new UriTemplate("addConfigurationAccount");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(account);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.AddConfigurationAccount()");
        Task<Guid> result = StartExecuteInMemoryServiceCall<Guid>("Miverex.Core.Contracts.Cloud.ICloudManagement", "AddConfigurationAccount", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.AddConfigurationAccount()");
        Task<Guid> result = StartExecuteServiceCall<Guid, CloudAccount>(uriTemplate.BindByName(Uri, parameters), account, "POST");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }
    
    /// <summary>
    /// Replaces a stored account's data by sending the whole CloudAccount. It returns nothing, so
    /// the untyped ExecuteInMemoryServiceCall is used on the in-process branch.
    /// </summary>
    public void UpdateConfigurationAccount(CloudAccount account)
    {
      var uriTemplate = new UriTemplate("updateConfigurationAccount");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(account);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.UpdateConfigurationAccount()");
        ExecuteInMemoryServiceCall("Miverex.Core.Contracts.Cloud.ICloudManagement", "UpdateConfigurationAccount", parameterValues);
        performanceLogger.EndMark(tag);
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.UpdateConfigurationAccount()");
        // In this single-type-argument overload, CloudAccount is the body type, not a response
        // type. No response value is read.
        ExecuteServiceCall<CloudAccount>(uriTemplate.BindByName(Uri, parameters), account, "POST");
        performanceLogger.EndMark(tag);
      }
    }

    /// <summary>
    /// Returns a plain Task, so callers can await completion and observe failure but receive no
    /// value.
    /// </summary>
    public Task StartUpdateConfigurationAccount(CloudAccount account)
    {
      var uriTemplate = new UriTemplate("updateConfigurationAccount");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(account);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.UpdateConfigurationAccount()");
        Task result = StartExecuteInMemoryServiceCall("Miverex.Core.Contracts.Cloud.ICloudManagement", "UpdateConfigurationAccount", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.UpdateConfigurationAccount()");
        // The non-generic task from the body-only overload. The mark continuation attaches to it
        // in the same way as to the typed tasks.
        Task result = StartExecuteServiceCall<CloudAccount>(uriTemplate.BindByName(Uri, parameters), account, "POST");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }
    
    /// <summary>
    /// Removes a stored account with an HTTP DELETE on configurationAccount/{accountId}.
    /// GetConfigurationAccount reads the same path with GET, so only the verb separates a read from
    /// a delete. The route must therefore be edited for both methods together.
    /// </summary>
    public void DeleteConfigurationAccount(string accountId)
    {
      var uriTemplate = new UriTemplate("configurationAccount/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.DeleteConfigurationAccount()");
        ExecuteInMemoryServiceCall("Miverex.Core.Contracts.Cloud.ICloudManagement", "DeleteConfigurationAccount", parameterValues);
        performanceLogger.EndMark(tag);
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.DeleteConfigurationAccount()");
        // This overload takes only the bound URI and the verb: there is no body and no result
        // type.
        ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");
        performanceLogger.EndMark(tag);
      }
    }

    /// <summary>
    /// Task form of DeleteConfigurationAccount. It completes with no value once the DELETE, or the
    /// in-process call, has finished.
    /// </summary>
    public Task StartDeleteConfigurationAccount(string accountId)
    {
      var uriTemplate = new UriTemplate("configurationAccount/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.DeleteConfigurationAccount()");
        Task result = StartExecuteInMemoryServiceCall("Miverex.Core.Contracts.Cloud.ICloudManagement", "DeleteConfigurationAccount", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.DeleteConfigurationAccount()");
        // The same encoded-id path as the blocking form. The task has no result, and a failure
        // surfaces when it is awaited.
        Task result = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }
    
    /// <summary>
    /// Asks whether a stored account is in use. It uses GET on
    /// isConfigurationAccountUsed/{accountId}, reads the response as bool, and sends no body.
    /// </summary>
    public bool IsConfigurationAccountUsed(string accountId)
    {
      var uriTemplate = new UriTemplate("isConfigurationAccountUsed/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.IsConfigurationAccountUsed()");
        bool result = ExecuteInMemoryServiceCall<bool>("Miverex.Core.Contracts.Cloud.ICloudManagement", "IsConfigurationAccountUsed", parameterValues);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.IsConfigurationAccountUsed()");
        // The bool type argument decides how the response is read. With the encoded id abc the
        // route is …/cloud/isConfigurationAccountUsed/abc.
        bool result = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of IsConfigurationAccountUsed, which yields the bool once the call completes.
    /// </summary>
    public Task<bool> StartIsConfigurationAccountUsed(string accountId)
    {
      var uriTemplate = new UriTemplate("isConfigurationAccountUsed/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.IsConfigurationAccountUsed()");
        Task<bool> result = StartExecuteInMemoryServiceCall<bool>("Miverex.Core.Contracts.Cloud.ICloudManagement", "IsConfigurationAccountUsed", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.IsConfigurationAccountUsed()");
        Task<bool> result = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }

    /// <summary>
    /// Conditional version of IsConfigurationAccountUsed. It is HTTP-only and wraps the bool in
    /// CachedResponse&lt;bool&gt;, so knownETag is passed along even for a single flag.
    /// </summary>
    public CachedResponse<bool> CachedIsConfigurationAccountUsed(string accountId, string knownETag)
    {
      var uriTemplate = new UriTemplate("isConfigurationAccountUsed/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.IsConfigurationAccountUsed()");
      // Same GET route, with the known ETag added after the verb.
      CachedResponse<bool> result = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      performanceLogger.EndMark(tag);
      return result;
    }

    /// <summary>
    /// Task form of CachedIsConfigurationAccountUsed. Like every Cached… method, it has no
    /// in-process branch.
    /// </summary>
    public Task<CachedResponse<bool>> StartCachedIsConfigurationAccountUsed(string accountId, string knownETag)
    {
      var uriTemplate = new UriTemplate("isConfigurationAccountUsed/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.IsConfigurationAccountUsed()");
      Task<CachedResponse<bool>> result = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      result.ContinueWith(t => performanceLogger.EndMark(tag));
      return result;
    }
    
    /// <summary>
    /// Reads one stored account by id. It shares its route with DeleteConfigurationAccount and uses
    /// GET, returning the account deserialized as CloudAccount.
    /// </summary>
    public CloudAccount GetConfigurationAccount(string accountId)
    {
      var uriTemplate = new UriTemplate("configurationAccount/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetConfigurationAccount()");
        CloudAccount result = ExecuteInMemoryServiceCall<CloudAccount>("Miverex.Core.Contracts.Cloud.ICloudManagement", "GetConfigurationAccount", parameterValues);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetConfigurationAccount()");
        // A GET on the bound configurationAccount/{accountId} path with no body.
        CloudAccount result = ExecuteServiceCall<CloudAccount>(uriTemplate.BindByName(Uri, parameters), "GET");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of GetConfigurationAccount. The task carries the CloudAccount.
    /// </summary>
    public Task<CloudAccount> StartGetConfigurationAccount(string accountId)
    {
      var uriTemplate = new UriTemplate("configurationAccount/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetConfigurationAccount()");
        Task<CloudAccount> result = StartExecuteInMemoryServiceCall<CloudAccount>("Miverex.Core.Contracts.Cloud.ICloudManagement", "GetConfigurationAccount", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetConfigurationAccount()");
        Task<CloudAccount> result = StartExecuteServiceCall<CloudAccount>(uriTemplate.BindByName(Uri, parameters), "GET");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }

    /// <summary>
    /// Conditional read of one account over HTTP only, returning CachedResponse&lt;CloudAccount&gt;
    /// for the given known ETag.
    /// </summary>
    public CachedResponse<CloudAccount> CachedGetConfigurationAccount(string accountId, string knownETag)
    {
      var uriTemplate = new UriTemplate("configurationAccount/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetConfigurationAccount()");
      CachedResponse<CloudAccount> result = ExecuteServiceCall<CloudAccount>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      performanceLogger.EndMark(tag);
      return result;
    }

    /// <summary>
    /// Task form of CachedGetConfigurationAccount, with the mark closed when the task ends.
    /// </summary>
    public Task<CachedResponse<CloudAccount>> StartCachedGetConfigurationAccount(string accountId, string knownETag)
    {
      var uriTemplate = new UriTemplate("configurationAccount/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetConfigurationAccount()");
      Task<CachedResponse<CloudAccount>> result = StartExecuteServiceCall<CloudAccount>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      result.ContinueWith(t => performanceLogger.EndMark(tag));
      return result;
    }
    
    /// <summary>
    /// Sends an account to verifyConnect and returns nothing. Because no value comes back, a failed
    /// check can reach the caller only as an exception from the executor.
    /// </summary>
    public void VerifyConnect(CloudAccount account)
    {
      var uriTemplate = new UriTemplate("verifyConnect");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(account);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.VerifyConnect()");
        ExecuteInMemoryServiceCall("Miverex.Core.Contracts.Cloud.ICloudManagement", "VerifyConnect", parameterValues);
        performanceLogger.EndMark(tag);
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.VerifyConnect()");
        // POSTs the CloudAccount as the body, with no response type.
        ExecuteServiceCall<CloudAccount>(uriTemplate.BindByName(Uri, parameters), account, "POST");
        performanceLogger.EndMark(tag);
      }
    }

    /// <summary>
    /// Task form of VerifyConnect. The outcome of the check shows up only in how the returned task
    /// completes.
    /// </summary>
    public Task StartVerifyConnect(CloudAccount account)
    {
      var uriTemplate = new UriTemplate("verifyConnect");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(account);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.VerifyConnect()");
        Task result = StartExecuteInMemoryServiceCall("Miverex.Core.Contracts.Cloud.ICloudManagement", "VerifyConnect", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.VerifyConnect()");
        // The body-only POST overload. A fault in this task is what signals a failed check to the
        // caller.
        Task result = StartExecuteServiceCall<CloudAccount>(uriTemplate.BindByName(Uri, parameters), account, "POST");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }
    
    /// <summary>
    /// Reads the cloud service configuration with no arguments. parameterValues stays empty, so the
    /// in-process call receives an empty argument list, and the HTTP branch issues a GET on config.
    /// </summary>
    public CloudServiceConfiguration GetCloudConfiguration()
    {
      var uriTemplate = new UriTemplate("config");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetCloudConfiguration()");
        CloudServiceConfiguration result = ExecuteInMemoryServiceCall<CloudServiceConfiguration>("Miverex.Core.Contracts.Cloud.ICloudManagement", "GetCloudConfiguration", parameterValues);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetCloudConfiguration()");
        // Binding the fixed "config" template with an empty collection gives …/cloud/config.
        CloudServiceConfiguration result = ExecuteServiceCall<CloudServiceConfiguration>(uriTemplate.BindByName(Uri, parameters), "GET");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of GetCloudConfiguration, yielding the CloudServiceConfiguration.
    /// </summary>
    public Task<CloudServiceConfiguration> StartGetCloudConfiguration()
    {
      var uriTemplate = new UriTemplate("config");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetCloudConfiguration()");
        Task<CloudServiceConfiguration> result = StartExecuteInMemoryServiceCall<CloudServiceConfiguration>("Miverex.Core.Contracts.Cloud.ICloudManagement", "GetCloudConfiguration", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetCloudConfiguration()");
        Task<CloudServiceConfiguration> result = StartExecuteServiceCall<CloudServiceConfiguration>(uriTemplate.BindByName(Uri, parameters), "GET");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }

    /// <summary>
    /// Conditional configuration read over HTTP only. Only knownETag varies between calls, since
    /// the route has no variables.
    /// </summary>
    public CachedResponse<CloudServiceConfiguration> CachedGetCloudConfiguration(string knownETag)
    {
      var uriTemplate = new UriTemplate("config");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetCloudConfiguration()");
      CachedResponse<CloudServiceConfiguration> result = ExecuteServiceCall<CloudServiceConfiguration>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      performanceLogger.EndMark(tag);
      return result;
    }

    /// <summary>
    /// Task form of CachedGetCloudConfiguration, returning
    /// Task&lt;CachedResponse&lt;CloudServiceConfiguration&gt;&gt;.
    /// </summary>
    public Task<CachedResponse<CloudServiceConfiguration>> StartCachedGetCloudConfiguration(string knownETag)
    {
      var uriTemplate = new UriTemplate("config");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetCloudConfiguration()");
      Task<CachedResponse<CloudServiceConfiguration>> result = StartExecuteServiceCall<CloudServiceConfiguration>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      result.ContinueWith(t => performanceLogger.EndMark(tag));
      return result;
    }
    
    /// <summary>
    /// Writes the configuration by POSTing it to setConfig. This route differs from the config
    /// route that GetCloudConfiguration reads, so the two are not a GET/POST pair on one path.
    /// </summary>
    public void SetCloudConfiguration(CloudServiceConfiguration cloudConfiguration)
    {
      var uriTemplate = new UriTemplate("setConfig");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(cloudConfiguration);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.SetCloudConfiguration()");
        ExecuteInMemoryServiceCall("Miverex.Core.Contracts.Cloud.ICloudManagement", "SetCloudConfiguration", parameterValues);
        performanceLogger.EndMark(tag);
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.SetCloudConfiguration()");
        // The configuration object is the request body, and no response is read.
        ExecuteServiceCall<CloudServiceConfiguration>(uriTemplate.BindByName(Uri, parameters), cloudConfiguration, "POST");
        performanceLogger.EndMark(tag);
      }
    }

    /// <summary>
    /// Task form of SetCloudConfiguration, completing with no value.
    /// </summary>
    public Task StartSetCloudConfiguration(CloudServiceConfiguration cloudConfiguration)
    {
      var uriTemplate = new UriTemplate("setConfig");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();
      parameterValues.Add(cloudConfiguration);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.SetCloudConfiguration()");
        Task result = StartExecuteInMemoryServiceCall("Miverex.Core.Contracts.Cloud.ICloudManagement", "SetCloudConfiguration", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.SetCloudConfiguration()");
        Task result = StartExecuteServiceCall<CloudServiceConfiguration>(uriTemplate.BindByName(Uri, parameters), cloudConfiguration, "POST");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }
    
    /// <summary>
    /// Fetches the Rackspace region list with no arguments, using GET on rackspaceRegions read as a
    /// RackspaceRegionsCollection.
    /// </summary>
    public RackspaceRegionsCollection GetRackspaceRegions()
    {
      var uriTemplate = new UriTemplate("rackspaceRegions");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetRackspaceRegions()");
        RackspaceRegionsCollection result = ExecuteInMemoryServiceCall<RackspaceRegionsCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "GetRackspaceRegions", parameterValues);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetRackspaceRegions()");
        // An empty parameters collection binds the fixed route to …/cloud/rackspaceRegions.
        RackspaceRegionsCollection result = ExecuteServiceCall<RackspaceRegionsCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of GetRackspaceRegions.
    /// </summary>
    public Task<RackspaceRegionsCollection> StartGetRackspaceRegions()
    {
      var uriTemplate = new UriTemplate("rackspaceRegions");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetRackspaceRegions()");
        Task<RackspaceRegionsCollection> result = StartExecuteInMemoryServiceCall<RackspaceRegionsCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "GetRackspaceRegions", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetRackspaceRegions()");
        Task<RackspaceRegionsCollection> result = StartExecuteServiceCall<RackspaceRegionsCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }

    /// <summary>
    /// Conditional fetch of the Rackspace region list, HTTP-only, keyed only by knownETag.
    /// </summary>
    public CachedResponse<RackspaceRegionsCollection> CachedGetRackspaceRegions(string knownETag)
    {
      var uriTemplate = new UriTemplate("rackspaceRegions");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetRackspaceRegions()");
      CachedResponse<RackspaceRegionsCollection> result = ExecuteServiceCall<RackspaceRegionsCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      performanceLogger.EndMark(tag);
      return result;
    }

    /// <summary>
    /// Task form of CachedGetRackspaceRegions.
    /// </summary>
    public Task<CachedResponse<RackspaceRegionsCollection>> StartCachedGetRackspaceRegions(string knownETag)
    {
      var uriTemplate = new UriTemplate("rackspaceRegions");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetRackspaceRegions()");
      Task<CachedResponse<RackspaceRegionsCollection>> result = StartExecuteServiceCall<RackspaceRegionsCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      result.ContinueWith(t => performanceLogger.EndMark(tag));
      return result;
    }
    
    /// <summary>
    /// Fetches the Azure region list, shaped exactly like GetRackspaceRegions but using the
    /// azureRegions route and the AzureRegionsCollection type.
    /// </summary>
    public AzureRegionsCollection GetAzureRegions()
    {
      var uriTemplate = new UriTemplate("azureRegions");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetAzureRegions()");
        AzureRegionsCollection result = ExecuteInMemoryServiceCall<AzureRegionsCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "GetAzureRegions", parameterValues);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetAzureRegions()");
        // A GET on …/cloud/azureRegions.
        AzureRegionsCollection result = ExecuteServiceCall<AzureRegionsCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of GetAzureRegions.
    /// </summary>
    public Task<AzureRegionsCollection> StartGetAzureRegions()
    {
      var uriTemplate = new UriTemplate("azureRegions");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetAzureRegions()");
        Task<AzureRegionsCollection> result = StartExecuteInMemoryServiceCall<AzureRegionsCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "GetAzureRegions", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetAzureRegions()");
        Task<AzureRegionsCollection> result = StartExecuteServiceCall<AzureRegionsCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }

    /// <summary>
    /// Conditional fetch of the Azure region list, HTTP-only, with a
    /// CachedResponse&lt;AzureRegionsCollection&gt; result.
    /// </summary>
    public CachedResponse<AzureRegionsCollection> CachedGetAzureRegions(string knownETag)
    {
      var uriTemplate = new UriTemplate("azureRegions");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetAzureRegions()");
      CachedResponse<AzureRegionsCollection> result = ExecuteServiceCall<AzureRegionsCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      performanceLogger.EndMark(tag);
      return result;
    }

    /// <summary>
    /// Task form of CachedGetAzureRegions.
    /// </summary>
    public Task<CachedResponse<AzureRegionsCollection>> StartCachedGetAzureRegions(string knownETag)
    {
      var uriTemplate = new UriTemplate("azureRegions");

      var parameters = new NameValueCollection();

      List<object> parameterValues = new List<object>();

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetAzureRegions()");
      Task<CachedResponse<AzureRegionsCollection>> result = StartExecuteServiceCall<AzureRegionsCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      result.ContinueWith(t => performanceLogger.EndMark(tag));
      return result;
    }
    
    /// <summary>
    /// Reads the EC2 environment for a stored account as an Ec2VpcInfoCollection. The route has two
    /// fixed segments before the variable, so the encoded id abc binds to
    /// …/cloud/ec2/environment/abc.
    /// </summary>
    public Ec2VpcInfoCollection GetEc2Environment(string accountId)
    {
      var uriTemplate = new UriTemplate("ec2/environment/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetEc2Environment()");
        Ec2VpcInfoCollection result = ExecuteInMemoryServiceCall<Ec2VpcInfoCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "GetEc2Environment", parameterValues);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetEc2Environment()");
        // A GET on the bound route with no body.
        Ec2VpcInfoCollection result = ExecuteServiceCall<Ec2VpcInfoCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of GetEc2Environment, carrying the Ec2VpcInfoCollection.
    /// </summary>
    public Task<Ec2VpcInfoCollection> StartGetEc2Environment(string accountId)
    {
      var uriTemplate = new UriTemplate("ec2/environment/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetEc2Environment()");
        Task<Ec2VpcInfoCollection> result = StartExecuteInMemoryServiceCall<Ec2VpcInfoCollection>("Miverex.Core.Contracts.Cloud.ICloudManagement", "GetEc2Environment", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetEc2Environment()");
        Task<Ec2VpcInfoCollection> result = StartExecuteServiceCall<Ec2VpcInfoCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }

    /// <summary>
    /// Conditional EC2 environment read, HTTP-only, using the same ec2/environment/{accountId}
    /// route together with knownETag.
    /// </summary>
    public CachedResponse<Ec2VpcInfoCollection> CachedGetEc2Environment(string accountId, string knownETag)
    {
      var uriTemplate = new UriTemplate("ec2/environment/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetEc2Environment()");
      CachedResponse<Ec2VpcInfoCollection> result = ExecuteServiceCall<Ec2VpcInfoCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      performanceLogger.EndMark(tag);
      return result;
    }

    /// <summary>
    /// Task form of CachedGetEc2Environment.
    /// </summary>
    public Task<CachedResponse<Ec2VpcInfoCollection>> StartCachedGetEc2Environment(string accountId, string knownETag)
    {
      var uriTemplate = new UriTemplate("ec2/environment/{accountId}");

      var parameters = new NameValueCollection();

      parameters.Add("accountId", ParameterEncoder.Encode(accountId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(accountId);

      WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
      string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetEc2Environment()");
      Task<CachedResponse<Ec2VpcInfoCollection>> result = StartExecuteServiceCall<Ec2VpcInfoCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
      result.ContinueWith(t => performanceLogger.EndMark(tag));
      return result;
    }
    
    /// <summary>
    /// The only operation that combines a path variable with a body: jobId goes into the path in
    /// encoded form, and the AmazonCloudBackupLocation goes into the POST body. It is a read that
    /// uses POST, and it has no Cached… form.
    /// </summary>
    public AmazonGlacierJobInfo GetAmazonGlacierJobInfo(string jobId, AmazonCloudBackupLocation location)
    {
      var uriTemplate = new UriTemplate("amazonGlacierJobInfo/{jobId}");

      var parameters = new NameValueCollection();

      // Only jobId is a template value. The location is never placed in parameters.
      parameters.Add("jobId", ParameterEncoder.Encode(jobId));

      List<object> parameterValues = new List<object>();
      // The in-process branch receives two raw arguments: jobId first, then location. Swapping
      // these Add calls would swap their positions in the dispatched call.
      parameterValues.Add(jobId);
      parameterValues.Add(location);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetAmazonGlacierJobInfo()");
        AmazonGlacierJobInfo result = ExecuteInMemoryServiceCall<AmazonGlacierJobInfo>("Miverex.Core.Contracts.Cloud.ICloudManagement", "GetAmazonGlacierJobInfo", parameterValues);
        performanceLogger.EndMark(tag);
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetAmazonGlacierJobInfo()");
        // Response type AmazonGlacierJobInfo and body type AmazonCloudBackupLocation. For job j1
        // the request is a POST to …/cloud/amazonGlacierJobInfo/j1 with the location as the body.
        AmazonGlacierJobInfo result = ExecuteServiceCall<AmazonGlacierJobInfo, AmazonCloudBackupLocation>(uriTemplate.BindByName(Uri, parameters), location, "POST");
        performanceLogger.EndMark(tag);
        return result;
      }
    }

    /// <summary>
    /// Task form of GetAmazonGlacierJobInfo. It keeps the same split of jobId into the path and
    /// location into the body or second argument.
    /// </summary>
    public Task<AmazonGlacierJobInfo> StartGetAmazonGlacierJobInfo(string jobId, AmazonCloudBackupLocation location)
    {
      var uriTemplate = new UriTemplate("amazonGlacierJobInfo/{jobId}");

      var parameters = new NameValueCollection();

      parameters.Add("jobId", ParameterEncoder.Encode(jobId));

      List<object> parameterValues = new List<object>();
      parameterValues.Add(jobId);
      parameterValues.Add(location);

      if (DoInMemoryCalls)
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetAmazonGlacierJobInfo()");
        Task<AmazonGlacierJobInfo> result = StartExecuteInMemoryServiceCall<AmazonGlacierJobInfo>("Miverex.Core.Contracts.Cloud.ICloudManagement", "GetAmazonGlacierJobInfo", parameterValues);
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
      else
      {
        WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
        string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Miverex.Core.Contracts.Cloud.ICloudManagement.GetAmazonGlacierJobInfo()");
        // Returns the in-flight POST task. The performance mark closes when the task ends, whether
        // it succeeds or fails.
        Task<AmazonGlacierJobInfo> result = StartExecuteServiceCall<AmazonGlacierJobInfo, AmazonCloudBackupLocation>(uriTemplate.BindByName(Uri, parameters), location, "POST");
        result.ContinueWith(t => performanceLogger.EndMark(tag));
        return result;
      }
    }
  }
}
