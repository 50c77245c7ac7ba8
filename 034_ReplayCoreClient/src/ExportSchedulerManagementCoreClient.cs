/*
 * Forwards export-scheduler requests for vSphere host information, vCenter folder listings,
 * per-agent and all-agent export configuration, and virtual standby target status, either to an
 * in-process service or over HTTP. Every method except the ETag-cached ones branches on
 * DoInMemoryCalls. The in-process path names the service interface and operation and passes an
 * ordered argument list. The HTTP path binds a relative UriTemplate against Uri and sends a GET or
 * POST. Each call is bracketed by a StartMark/EndMark pair on the current WebPerformanceLogger,
 * and the Start variants close that pair in a task continuation.
 */
namespace Replay.Core.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Threading.Tasks;

    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.Contracts.Virtualization.ESXi;
    using Replay.Core.Contracts.Export;
    using Replay.Core.Contracts.Export.VirtualStandbyTarget;
    using Replay.Core.Contracts.VSphere;
    using Replay.Profiling;
    using WCFClientBase;
    using StringCollection = Replay.Common.Contracts.CollectionDataContracts.StringCollection;

    public partial class ExportSchedulerManagementCoreClient : ClientBase, IExportSchedulerManagementCoreClient
    {
        /// <summary>
        /// Initializes a new instance of the ExportSchedulerManagementCoreClient class.
        /// </summary>
        internal ExportSchedulerManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "export/schedule/"))
		{
            // The base constructor resolves "export/schedule/" relative to the given address, so
            // every template below is appended to that segment. Under standard Uri rules, a base
            // ending in a slash keeps its last segment, while a base without one has its last
            // segment replaced. DoInMemoryCalls is read by each uncached method to pick the
            // transport; IncludeTimestampIntoRequest is only stored here.
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

        #region Public Methods

        public void ResetConnection()
        {
             // Hands the base-class overload this client's own Uri, which already carries the
             // export/schedule/ segment added in the constructor, not the raw address passed in.
             this.ResetConnection(this.Uri);
        }

		/// <summary>
		/// Returns the vSphere entity (Host or Cluster) associated with the vCenter Server/ESX Server root with server name and basic version information.
		/// </summary>
		/// <param name="info">Connection parameters for accessing the ESX/vCenter server.</param>
		/// <returns>Information about the vSphere entity name, type (Host/Cluster), and Version information.</returns>
		public EsxServerSummary GetVSphereServerInformation(EsxServerSummaryRequest info)
		{
			// The template has no variables, so binding it with the empty collection below leaves
			// it unchanged, and the request goes to vsphere/info under the export/schedule/
			// prefix.
			string path = "vsphere/info";

			var queryStringParameters = new NameValueCollection();
			var outgoingMessageBodyParameters = new List<object>();

					// This list is read only by the in-memory branch, where its order must match
					// the target operation's parameters; the HTTP branch sends info directly as
					// the POST body instead.
					outgoingMessageBodyParameters.Add(info);
			// The transport is chosen per call from the flag, so the same client instance can
			// switch if the flag changes between calls.
			if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // A GUID tag is generated only when the current logger is a
                // WebPerformanceLoggerImplementation; any other logger gets an empty string, so
                // its marks for concurrent calls share one tag.
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The mark is named after the fully qualified contract operation rather than this
                // client method, and the sync, async and cached variants all use the same name, so
                // their marks cannot be told apart by name.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetVSphereServerInformation()");
                // In-process dispatch finds the operation by the interface and method name
                // strings; these must match the contract exactly, because nothing here checks them
                // at compile time.
                EsxServerSummary returnValue = this.ExecuteInMemoryServiceCall<EsxServerSummary>(
				        "Replay.Core.Contracts.Export.IExportSchedulerManagement",
				        "GetVSphereServerInformation",
                        outgoingMessageBodyParameters);
                // EndMark takes the tag created for StartMark in this branch; each branch repeats
                // the pair so that whichever transport runs is timed from tag creation to result.
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetVSphereServerInformation()");
                // The first type argument is the response type and the second is the request body
                // type; info is serialized as the POST body, and because the query collection is
                // empty the bound address is just Uri plus vsphere/info.
                EsxServerSummary returnValue = this.ExecuteServiceCall<EsxServerSummary, EsxServerSummaryRequest>(
				            new UriTemplate(path).BindByName(this.Uri, queryStringParameters),
				            info,
				            "POST");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
		}

		/// <summary>
		/// Async version of <see cref="GetVSphereServerInformation"/>
		/// </summary>
		public Task<EsxServerSummary> StartGetVSphereServerInformation(EsxServerSummaryRequest info)
		{
			string path = "vsphere/info";

			var queryStringParameters = new NameValueCollection();
			var outgoingMessageBodyParameters = new List<object>();

					outgoingMessageBodyParameters.Add(info);
			// Same dispatch as the synchronous version, but the task is returned once the call has
			// started, before the result is available.
			if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetVSphereServerInformation()");
                Task<EsxServerSummary> returnValue = this.StartExecuteInMemoryServiceCall<EsxServerSummary>(
				        "Replay.Core.Contracts.Export.IExportSchedulerManagement",
				        "GetVSphereServerInformation",
                        outgoingMessageBodyParameters);
                // ContinueWith without options runs after the task finishes in any state,
                // including faulted or canceled, so the mark is ended either way. The continuation
                // task is discarded: the caller receives the original task, and awaiting it does
                // not wait for EndMark to run.
                returnValue.ContinueWith(t =>
                        {
                            performanceLogger.EndMark(tag);
                        });
                return returnValue;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetVSphereServerInformation()");
                // The mark spans from this start until the returned task completes, so it covers
                // the whole HTTP exchange rather than only the time taken to issue the request.
                Task<EsxServerSummary> returnValue = this.StartExecuteServiceCall<EsxServerSummary, EsxServerSummaryRequest>(
				            new UriTemplate(path).BindByName(this.Uri, queryStringParameters),
				            info,
				            "POST");
                returnValue.ContinueWith(t =>
                            {
                                performanceLogger.EndMark(tag);
                            });
                return returnValue;
            }
		}

		/// <summary>
		/// Returns the vSphere vCenter root with RootName, server name, all children of the spcified folderId.
		/// </summary>
		/// <param name="request">Connection parameters for accessing the vCenter server.  If FolderId is updefined or empty, will return the subfolders of the RootFolder</param>
		/// <returns>Information about the vSphere server name and its folders</returns>
		public EsxFolderSummaryCollection GetVCenterSubfolders(FindEsxFolderRequest request)
		{
			// Fixed template with no variables; the folder to list is carried inside the POST
			// body, not in the address.
			string path = "vcenter/subfolders";

			var queryStringParameters = new NameValueCollection();
			var outgoingMessageBodyParameters = new List<object>();

					// request is the only entry, so the in-process operation receives it as its
					// single argument.
					outgoingMessageBodyParameters.Add(request);
			if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetVCenterSubfolders()");
                EsxFolderSummaryCollection returnValue = this.ExecuteInMemoryServiceCall<EsxFolderSummaryCollection>(
				        "Replay.Core.Contracts.Export.IExportSchedulerManagement",
				        "GetVCenterSubfolders",
                        outgoingMessageBodyParameters);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetVCenterSubfolders()");
                // request becomes the POST body, and the reply is deserialized into
                // EsxFolderSummaryCollection, the first type argument.
                EsxFolderSummaryCollection returnValue = this.ExecuteServiceCall<EsxFolderSummaryCollection, FindEsxFolderRequest>(
				            new UriTemplate(path).BindByName(this.Uri, queryStringParameters),
				            request,
				            "POST");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
		}

		/// <summary>
		/// Async version of <see cref="GetVCenterSubfolders"/>
		/// </summary>
		public Task<EsxFolderSummaryCollection> StartGetVCenterSubfolders(FindEsxFolderRequest request)
		{
			string path = "vcenter/subfolders";

			var queryStringParameters = new NameValueCollection();
			var outgoingMessageBodyParameters = new List<object>();

					outgoingMessageBodyParameters.Add(request);
			if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetVCenterSubfolders()");
                Task<EsxFolderSummaryCollection> returnValue = this.StartExecuteInMemoryServiceCall<EsxFolderSummaryCollection>(
				        "Replay.Core.Contracts.Export.IExportSchedulerManagement",
				        "GetVCenterSubfolders",
                        outgoingMessageBodyParameters);
                // The caller gets the service task, not this continuation, so any exception
                // surfaces through that task while the continuation still ends the mark.
                returnValue.ContinueWith(t =>
                        {
                            performanceLogger.EndMark(tag);
                        });
                return returnValue;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetVCenterSubfolders()");
                Task<EsxFolderSummaryCollection> returnValue = this.StartExecuteServiceCall<EsxFolderSummaryCollection, FindEsxFolderRequest>(
				            new UriTemplate(path).BindByName(this.Uri, queryStringParameters),
				            request,
				            "POST");
                // Same pattern for the HTTP path; the tag captured by the lambda is this call's
                // own local, so overlapping calls end their own marks when the logger issued GUID
                // tags.
                returnValue.ContinueWith(t =>
                            {
                                performanceLogger.EndMark(tag);
                            });
                return returnValue;
            }
		}

		public AgentExportConfiguration GetAgentExportConfiguration(string agentId)
		{
			// The braces mark a UriTemplate variable. BindByName fills {agentId} from the entry
			// stored under the same key below, so the key and the template variable name must stay
			// identical. For example, an id of abc yields abc/pgs under the export/schedule/
			// prefix.
			string path = "{agentId}/pgs";

			var queryStringParameters = new NameValueCollection();
			// The encoded id fills the path segment, even though the collection is named for query
			// strings; no query string is produced by this template.
			queryStringParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var outgoingMessageBodyParameters = new List<object>();

					// Only the in-memory branch reads this list, and it receives the raw,
					// unencoded agentId, while the HTTP branch carries the id solely in the
					// address.
					outgoingMessageBodyParameters.Add(agentId);
			if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentExportConfiguration()");
                AgentExportConfiguration returnValue = this.ExecuteInMemoryServiceCall<AgentExportConfiguration>(
				        "Replay.Core.Contracts.Export.IExportSchedulerManagement",
				        "GetAgentExportConfiguration",
                        outgoingMessageBodyParameters);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentExportConfiguration()");
                // A GET with no body, so the overload with a single type argument takes only the
                // bound address and the verb.
                AgentExportConfiguration returnValue = this.ExecuteServiceCall<AgentExportConfiguration>(
				            new UriTemplate(path).BindByName(this.Uri, queryStringParameters),
				            "GET");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
		}

		/// <summary>
		/// Async version of <see cref="GetAgentExportConfiguration"/>
		/// </summary>
		public Task<AgentExportConfiguration> StartGetAgentExportConfiguration(string agentId)
		{
			string path = "{agentId}/pgs";

			var queryStringParameters = new NameValueCollection();
			// Encoded exactly as in the synchronous version, so both variants address the same
			// resource for the same id.
			queryStringParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var outgoingMessageBodyParameters = new List<object>();

					outgoingMessageBodyParameters.Add(agentId);
			if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentExportConfiguration()");
                Task<AgentExportConfiguration> returnValue = this.StartExecuteInMemoryServiceCall<AgentExportConfiguration>(
				        "Replay.Core.Contracts.Export.IExportSchedulerManagement",
				        "GetAgentExportConfiguration",
                        outgoingMessageBodyParameters);
                returnValue.ContinueWith(t =>
                        {
                            performanceLogger.EndMark(tag);
                        });
                return returnValue;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentExportConfiguration()");
                // Same bound GET as the synchronous call; the id is carried only in the path.
                Task<AgentExportConfiguration> returnValue = this.StartExecuteServiceCall<AgentExportConfiguration>(
				            new UriTemplate(path).BindByName(this.Uri, queryStringParameters),
				            "GET");
                returnValue.ContinueWith(t =>
                            {
                                performanceLogger.EndMark(tag);
                            });
                return returnValue;
            }
		}

		/// <summary>
		/// ETag Cached version of <see cref="GetAgentExportConfiguration"/>.
		/// </summary>
		public CachedResponse<AgentExportConfiguration> CachedGetAgentExportConfiguration(string agentId, string knownETag)
		{
			// Same address as the uncached call, so both read the same resource; the only
			// difference is the ETag passed below.
			string path = "{agentId}/pgs";

			var queryStringParameters = new NameValueCollection();
			queryStringParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var outgoingMessageBodyParameters = new List<object>();

					outgoingMessageBodyParameters.Add(agentId);
            // There is no DoInMemoryCalls branch here, so this always goes over HTTP, even when
            // the client was built for in-memory calls.
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentExportConfiguration()");
            // Passing knownETag selects the ETag-aware overload, which wraps the result in
            // CachedResponse instead of returning the configuration directly.
            CachedResponse<AgentExportConfiguration> returnValue = this.ExecuteServiceCall<AgentExportConfiguration>(
				        new UriTemplate(path).BindByName(this.Uri, queryStringParameters),
				        "GET",
                        knownETag);
            performanceLogger.EndMark(tag);
            return returnValue;
		}

		/// <summary>
		/// Async version of <see cref="GetAgentExportConfiguration"/>
		/// </summary>
		public Task<CachedResponse<AgentExportConfiguration>> StartCachedGetAgentExportConfiguration(string agentId, string knownETag)
		{
			string path = "{agentId}/pgs";

			var queryStringParameters = new NameValueCollection();
			queryStringParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var outgoingMessageBodyParameters = new List<object>();

					outgoingMessageBodyParameters.Add(agentId);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentExportConfiguration()");
			// HTTP-only like the synchronous cached call; the task's result is the CachedResponse
			// wrapper, not the bare configuration.
			Task<CachedResponse<AgentExportConfiguration>> returnValue = this.StartExecuteServiceCall<AgentExportConfiguration>(
				            new UriTemplate(path).BindByName(this.Uri, queryStringParameters),
				            "GET",
                            knownETag);
			// Ends the shared operation mark once the cached request finishes in any state; the
			// caller's task is the one returned below, not this continuation.
			returnValue.ContinueWith(t =>
                            {
                                performanceLogger.EndMark(tag);
                            });
			return returnValue;
		}

		public AgentExportConfigurationCollection GetAllAgentsExportConfiguration()
		{
			// This template takes no parameters, so both collections stay empty. The in-memory
			// call passes an empty argument list, and the HTTP call is a plain GET.
			string path = "agents/allExportConfig";

			var queryStringParameters = new NameValueCollection();
			var outgoingMessageBodyParameters = new List<object>();

			if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportConfiguration()");
                // With an empty argument list, the in-process operation is invoked with no
                // arguments.
                AgentExportConfigurationCollection returnValue = this.ExecuteInMemoryServiceCall<AgentExportConfigurationCollection>(
				        "Replay.Core.Contracts.Export.IExportSchedulerManagement",
				        "GetAllAgentsExportConfiguration",
                        outgoingMessageBodyParameters);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportConfiguration()");
                // A bodiless GET; the reply is deserialized straight into the collection type.
                AgentExportConfigurationCollection returnValue = this.ExecuteServiceCall<AgentExportConfigurationCollection>(
				            new UriTemplate(path).BindByName(this.Uri, queryStringParameters),
				            "GET");
                performanceLogger.EndMark(tag);
                return returnValue;
            }
		}

		/// <summary>
		/// Async version of <see cref="GetAllAgentsExportConfiguration"/>
		/// </summary>
		public Task<AgentExportConfigurationCollection> StartGetAllAgentsExportConfiguration()
		{
			string path = "agents/allExportConfig";

			var queryStringParameters = new NameValueCollection();
			var outgoingMessageBodyParameters = new List<object>();

			if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportConfiguration()");
                Task<AgentExportConfigurationCollection> returnValue = this.StartExecuteInMemoryServiceCall<AgentExportConfigurationCollection>(
				        "Replay.Core.Contracts.Export.IExportSchedulerManagement",
				        "GetAllAgentsExportConfiguration",
                        outgoingMessageBodyParameters);
                // As in the other Start methods, the mark is ended after completion whatever the
                // outcome, and the original task is returned.
                returnValue.ContinueWith(t =>
                        {
                            performanceLogger.EndMark(tag);
                        });
                return returnValue;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportConfiguration()");
                Task<AgentExportConfigurationCollection> returnValue = this.StartExecuteServiceCall<AgentExportConfigurationCollection>(
				            new UriTemplate(path).BindByName(this.Uri, queryStringParameters),
				            "GET");
                returnValue.ContinueWith(t =>
                            {
                                performanceLogger.EndMark(tag);
                            });
                return returnValue;
            }
		}

		/// <summary>
		/// ETag Cached version of <see cref="GetAllAgentsExportConfiguration"/>.
		/// </summary>
		public CachedResponse<AgentExportConfigurationCollection> CachedGetAllAgentsExportConfiguration(string knownETag)
		{
			// Same address as GetAllAgentsExportConfiguration, so the ETag is compared against the
			// same all-agents resource.
			string path = "agents/allExportConfig";

			var queryStringParameters = new NameValueCollection();
			var outgoingMessageBodyParameters = new List<object>();

            // HTTP-only regardless of DoInMemoryCalls, like the per-agent cached call.
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportConfiguration()");
            // The ETag-aware overload wraps the collection in CachedResponse rather than returning
            // it directly.
            CachedResponse<AgentExportConfigurationCollection> returnValue = this.ExecuteServiceCall<AgentExportConfigurationCollection>(
				        new UriTemplate(path).BindByName(this.Uri, queryStringParameters),
				        "GET",
                        knownETag);
            performanceLogger.EndMark(tag);
            return returnValue;
		}

		/// <summary>
		/// Async version of <see cref="GetAllAgentsExportConfiguration"/>
		/// </summary>
		public Task<CachedResponse<AgentExportConfigurationCollection>> StartCachedGetAllAgentsExportConfiguration(string knownETag)
		{
			string path = "agents/allExportConfig";

			var queryStringParameters = new NameValueCollection();
			var outgoingMessageBodyParameters = new List<object>();

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportConfiguration()");
			// Asynchronous counterpart of the cached all-agents call; it also always uses HTTP.
			Task<CachedResponse<AgentExportConfigurationCollection>> returnValue = this.StartExecuteServiceCall<AgentExportConfigurationCollection>(
				            new UriTemplate(path).BindByName(this.Uri, queryStringParameters),
				            "GET",
                            knownETag);
			returnValue.ContinueWith(t =>
                            {
                                performanceLogger.EndMark(tag);
                            });
			return returnValue;
		}

		public VirtualStandbyTargetStatusCollection GetAgentVirtualStandbyTargetStatus(StringCollection agentIds)
		{
			// Fixed template; the agent ids are carried in the POST body rather than in the
			// address, unlike the per-agent configuration calls, which put one encoded id in the
			// path.
			string path = "virtualstandbys/targets";

			var queryStringParameters = new NameValueCollection();
			var outgoingMessageBodyParameters = new List<object>();

					// The alias at the top of the file makes StringCollection the Replay contract
					// type, not System.Collections.Specialized.StringCollection, which is also in
					// scope through the import needed for NameValueCollection.
					outgoingMessageBodyParameters.Add(agentIds);
			if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentVirtualStandbyTargetStatus()");
                // The in-process operation receives the id collection as its single argument.
                VirtualStandbyTargetStatusCollection returnValue = this.ExecuteInMemoryServiceCall<VirtualStandbyTargetStatusCollection>(
				        "Replay.Core.Contracts.Export.IExportSchedulerManagement",
				        "GetAgentVirtualStandbyTargetStatus",
                        outgoingMessageBodyParameters);
                performanceLogger.EndMark(tag);
                return returnValue;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentVirtualStandbyTargetStatus()");
                // agentIds is serialized as the POST body; the first type argument gives the
                // response type and the second gives the body type.
                VirtualStandbyTargetStatusCollection returnValue = this.ExecuteServiceCall<VirtualStandbyTargetStatusCollection, StringCollection>(
				            new UriTemplate(path).BindByName(this.Uri, queryStringParameters),
				            agentIds,
				            "POST");
                // Ends the mark for this call; as in every other uncached method, the pair
                // brackets only the HTTP branch's work.
                performanceLogger.EndMark(tag);
                return returnValue;
            }
		}

		#endregion
    }
}
