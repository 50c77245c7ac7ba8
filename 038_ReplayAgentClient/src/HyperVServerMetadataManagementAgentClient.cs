/*
 * Client for a remote Hyper-V server metadata service, addressed under the "hypervServerMetadata/"
 * path of the agent URI. Each operation either dispatches in process, naming the contract
 * interface and method and passing an argument list, or binds a fixed relative URI template and
 * sends an HTTP request: PUT with the credentials as body for the metadata queries, POST with the
 * settings as body for protection settings, and GET with no body for shared disks. Every call is
 * bracketed by a StartMark/EndMark pair on the current performance logger. The Start variants
 * close that mark in a task continuation, and the Cached variants always use HTTP and pass an
 * ETag.
 */
namespace Replay.Agent.Client
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ServiceModel;
	using System.Threading.Tasks;

	using Replay.Agent.Contracts.HyperV.Metadata;
	using Replay.Common.Contracts.Metadata;
	using Replay.Common.Contracts.Virtualization.HyperV;
	using Replay.Common.Contracts.Virtualization.HyperV.Protection;
	using Replay.Profiling;
	using WCFClientBase;

	using UriTemplate = global::System.UriTemplate;

	/// <summary>
	/// Synchronous methods return the deserialized result directly. Each Start method returns the
	/// base-class task itself, not the logging continuation.
	/// </summary>
	public class HyperVServerMetadataManagementAgentClient : ClientBase, IHyperVServerMetadataManagementAgentClient
	{
		#region Constructors

		internal HyperVServerMetadataManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "hypervServerMetadata/"))
		{
			// Of these two flags, this class reads only DoInMemoryCalls, once per call, to pick
			// between in-process dispatch and HTTP.
			this.DoInMemoryCalls = doInMemoryCalls;
			this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		#endregion Constructors

		#region IHyperVServerMetadataManagement interface methods

		/// <summary>
		/// Passes the combined service URI built in the constructor, not the agent root URI passed
		/// in.
		/// </summary>
		public void ResetConnection()
		{
			this.ResetConnection(this.Uri);
		}

		public HyperVServerSummary GetServerMetadata(MetadataCredentials metadataCredentials)
		{
			// Both transports are prepared up front: the URI template for HTTP and the argument
			// list for in-process dispatch. Only one of them is used, depending on
			// DoInMemoryCalls.
			UriTemplate uriTemplate;
			NameValueCollection headers;
			List<object> parameters;

			// The template has no variables, so binding it with the empty header collection just
			// appends "fullMetadata" to this.Uri.
			uriTemplate = new UriTemplate("fullMetadata");
			headers = new NameValueCollection();

			parameters = new List<object>();
			// The in-process call matches arguments by position, so this list must follow the
			// order of the service method's parameters.
			parameters.Add(metadataCredentials);

			if (this.DoInMemoryCalls)
			{
				// Start performance log
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				// A fresh GUID tag is made only when the current logger is the concrete
				// WebPerformanceLoggerImplementation. Any other logger gets an empty tag, so the
				// StartMark and EndMark calls still pair by the same value.
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// The label names the contract method rather than the transport, so in-memory and
				// HTTP timings appear under the same name.
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetServerMetadata()");

				HyperVServerSummary result = this.ExecuteInMemoryServiceCall<HyperVServerSummary>(
					"Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement",
					"GetServerMetadata",
					parameters);

				// End performance log
				performanceLogger.EndMark(tag);

				// EndMark runs before this return, so the logged span covers the dispatch and the
				// result handling inside ExecuteInMemoryServiceCall.
				return result;
			}

			// The HTTP branch is reached only when DoInMemoryCalls is false, because the in-memory
			// branch returns early.
			WebPerformanceLogger performanceLoggerNotInMemory = WebPerformanceLogger.Current;
			string tagNotInMemory = performanceLoggerNotInMemory is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLoggerNotInMemory.StartMark(tagNotInMemory, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetServerMetadata()");
			// The first type argument is the response type and the second is the body type. The
			// credentials travel in the PUT body, not in the URI.
			HyperVServerSummary resultNotInMemory = this.ExecuteServiceCall<HyperVServerSummary, MetadataCredentials>(
				uriTemplate.BindByName(this.Uri, headers),
				metadataCredentials,
				"PUT");
			performanceLoggerNotInMemory.EndMark(tagNotInMemory);

			return resultNotInMemory;
		}

		/// <summary>
		/// Builds the same request as GetServerMetadata, but returns a running task instead of
		/// blocking on it.
		/// </summary>
		public Task<HyperVServerSummary> StartGetServerMetadata(MetadataCredentials metadataCredentials)
		{
			UriTemplate uriTemplate;
			NameValueCollection headers;
			List<object> parameters;

			uriTemplate = new UriTemplate("fullMetadata");
			headers = new NameValueCollection();

			parameters = new List<object>();
			parameters.Add(metadataCredentials);

			if (this.DoInMemoryCalls)
			{
				// Start performance log
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				// The tag is captured by the continuation lambda below, so EndMark later receives
				// the same value that StartMark got here.
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetServerMetadata()");

				Task<HyperVServerSummary> task = this.StartExecuteInMemoryServiceCall<HyperVServerSummary>(
					"Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement",
					"GetServerMetadata",
					parameters);

				// End performance log
				task.ContinueWith(t => performanceLogger.EndMark(tag));

				return task;
			}
			else
			{
				// Start performance log
				WebPerformanceLogger performanceNotInMemoryLogger = WebPerformanceLogger.Current;
				string tagNotInMemory = performanceNotInMemoryLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceNotInMemoryLogger.StartMark(tagNotInMemory, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetServerMetadata()");

				// Same PUT as the synchronous HTTP path, with the credentials as body.
				Task<HyperVServerSummary> task = this.StartExecuteServiceCall<HyperVServerSummary, MetadataCredentials>(
					uriTemplate.BindByName(this.Uri, headers),
					metadataCredentials,
					"PUT");

				// End performance log
				task.ContinueWith(t => performanceNotInMemoryLogger.EndMark(tagNotInMemory));

				return task;
			}
		}

		/// <summary>
		/// Sets the virtual machine protection settings.
		/// </summary>
		/// <param name="virtualMachinesProtectionSettings">The virtual machines protection settings.</param>
		public void SetVirtualMachineProtectionSettings(VirtualMachineProtectionSettingsCollection virtualMachinesProtectionSettings)
		{
			// Sends a settings collection and expects no result. This matches the non-generic
			// in-memory call and the single type argument on the HTTP call.
			UriTemplate uriTemplate;
			NameValueCollection headers;
			List<object> parameters;

			// POST to "setVirtualMachineProtectionSettings". The verb differs from the PUT used by
			// the metadata queries in this class.
			uriTemplate = new UriTemplate("setVirtualMachineProtectionSettings");
			headers = new NameValueCollection();

			parameters = new List<object>();
			parameters.Add(virtualMachinesProtectionSettings);

			if (this.DoInMemoryCalls)
			{
				// Start performance log
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.SetVirtualMachineProtectionSettings()");

				// The non-generic overload is used because the service operation returns nothing.
				this.ExecuteInMemoryServiceCall(
					"Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement",
					"SetVirtualMachineProtectionSettings",
					parameters);

				// End performance log
				performanceLogger.EndMark(tag);
			}
			else
			{
				// Start performance log
				WebPerformanceLogger performanceNotInMemoryLogger = WebPerformanceLogger.Current;
				string tagNotInMemory = performanceNotInMemoryLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceNotInMemoryLogger.StartMark(tagNotInMemory, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.SetVirtualMachineProtectionSettings()");

				// The single type argument is the body type, and no response value is read.
				this.ExecuteServiceCall<VirtualMachineProtectionSettingsCollection>(
					uriTemplate.BindByName(this.Uri, headers),
					virtualMachinesProtectionSettings,
					"POST");

				// End performance log
				performanceNotInMemoryLogger.EndMark(tagNotInMemory);
			}
		}

		/// <summary>
		/// Begin sets virtual machines protection settings.
		/// </summary>
		/// <param name="virtualMachinesProtectionSettings">Machine protection settings for the virtual machines.</param>
		/// <returns>The Task.</returns>
		public Task StartSetVirtualMachineProtectionSettings(VirtualMachineProtectionSettingsCollection virtualMachinesProtectionSettings)
		{
			// Asynchronous form of SetVirtualMachineProtectionSettings. It returns a plain Task
			// that completes when the POST or the in-process call finishes.
			UriTemplate uriTemplate;
			NameValueCollection headers;
			List<object> parameters;

			uriTemplate = new UriTemplate("setVirtualMachineProtectionSettings");
			headers = new NameValueCollection();

			parameters = new List<object>();
			parameters.Add(virtualMachinesProtectionSettings);

			if (this.DoInMemoryCalls)
			{
				// Start performance log
				WebPerformanceLogger performanceLoggerInMemory = WebPerformanceLogger.Current;
				string tagInMemory = performanceLoggerInMemory is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLoggerInMemory.StartMark(tagInMemory, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.SetVirtualMachineProtectionSettings()");

				Task task = this.StartExecuteInMemoryServiceCall(
					"Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement",
					"SetVirtualMachineProtectionSettings",
					parameters);

				// End performance log
				task.ContinueWith(t => performanceLoggerInMemory.EndMark(tagInMemory));

				return task;
			}

			// Start performance log
			WebPerformanceLogger performanceNotInMemoryLogger = WebPerformanceLogger.Current;
			string tag = performanceNotInMemoryLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceNotInMemoryLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.SetVirtualMachineProtectionSettings()");

			// Reached only when DoInMemoryCalls is false, because the in-memory branch returns
			// early.
			Task ret = this.StartExecuteServiceCall<VirtualMachineProtectionSettingsCollection>(
				uriTemplate.BindByName(this.Uri, headers),
				virtualMachinesProtectionSettings,
				"POST");

			// End performance log
			ret.ContinueWith(t => performanceNotInMemoryLogger.EndMark(tag));

			return ret;
		}

		/// <summary>
		/// Loads the cluster metadata.
		/// </summary>
		/// <param name="metadataCredentials">The metadata credentials.</param>
		/// <returns>
		/// An AgentMetadata object containing the cluster metadata.
		/// </returns>
		public AgentMetadata GetClusterMetadata(MetadataCredentials metadataCredentials)
		{
			// Same pattern as GetServerMetadata, but with the "clusterFullMetadata" template and
			// the GetClusterMetadata operation. It returns AgentMetadata instead of
			// HyperVServerSummary.
			UriTemplate uriTemplate;
			NameValueCollection headers;
			List<object> parameters;

			uriTemplate = new UriTemplate("clusterFullMetadata");
			headers = new NameValueCollection();

			parameters = new List<object>();
			// The credentials are the only argument for in-process dispatch and the PUT body for
			// HTTP.
			parameters.Add(metadataCredentials);

			if (this.DoInMemoryCalls)
			{
				// Start performance log
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetClusterMetadata()");

				var x = this.ExecuteInMemoryServiceCall<AgentMetadata>(
					"Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement",
					"GetClusterMetadata",
					parameters);
				// End performance log
				performanceLogger.EndMark(tag);

				return x;
			}
			else
			{
				// Start performance log
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetClusterMetadata()");

				// The result type comes first and the body type second, as in GetServerMetadata.
				var x = this.ExecuteServiceCall<AgentMetadata, MetadataCredentials>(
					uriTemplate.BindByName(this.Uri, headers),
					metadataCredentials,
					"PUT");
				// End performance log
				performanceLogger.EndMark(tag);

				return x;
			}
		}

		/// <summary>
		/// Begins the load of the cluster metadata asynchronously.
		/// </summary>
		/// <param name="metadataCredentials">The metadata credentials.</param>
		/// <returns>A <see cref="Task"/> which Results property contains the requested data object.</returns>
		public Task<AgentMetadata> StartGetClusterMetadata(MetadataCredentials metadataCredentials)
		{
			// Asynchronous form of GetClusterMetadata. Its mark closes in a continuation when the
			// returned task finishes.
			UriTemplate uriTemplate;
			NameValueCollection headers;
			List<object> parameters;

			uriTemplate = new UriTemplate("clusterFullMetadata");
			headers = new NameValueCollection();

			parameters = new List<object>();
			parameters.Add(metadataCredentials);

			if (this.DoInMemoryCalls)
			{
				// Start performance log
				WebPerformanceLogger performanceLoggerInMemory = WebPerformanceLogger.Current;
				string tagInMemory = performanceLoggerInMemory is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLoggerInMemory.StartMark(tagInMemory, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetClusterMetadata()");

				Task<AgentMetadata> task = this.StartExecuteInMemoryServiceCall<AgentMetadata>(
					"Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement",
					"GetClusterMetadata",
					parameters);

				// End performance log
				task.ContinueWith(t => performanceLoggerInMemory.EndMark(tagInMemory));

				return task;
			}

			// Start performance log
			WebPerformanceLogger performanceNotInMemoryLogger = WebPerformanceLogger.Current;
			string tag = performanceNotInMemoryLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceNotInMemoryLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetClusterMetadata()");

			// Reached only when DoInMemoryCalls is false, because the in-memory branch returns
			// early.
			Task<AgentMetadata> ret = this.StartExecuteServiceCall<AgentMetadata, MetadataCredentials>(
				uriTemplate.BindByName(this.Uri, headers),
				metadataCredentials,
				"PUT");

			// End performance log
			ret.ContinueWith(t => performanceNotInMemoryLogger.EndMark(tag));

			return ret;
		}

		/// <summary>
		/// Gets the shared virtual disks.
		/// </summary>
		/// <returns>
		/// A HyperVSharedVhdxCollection containing the shared virtual disks.
		/// </returns>
		public HyperVSharedVhdxCollection GetSharedVirtualDisks()
		{
			// Takes no input, so the in-process argument list stays empty and the HTTP request is
			// a GET with no body.
			UriTemplate uriTemplate;
			NameValueCollection headers;
			List<object> parameters;

			uriTemplate = new UriTemplate("getSharedVirtualDisks");
			headers = new NameValueCollection();

			// An empty list matches a service method with no parameters.
			parameters = new List<object>();

			if (this.DoInMemoryCalls)
			{
				// Start performance log
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetSharedVirtualDisks()");

				var x = this.ExecuteInMemoryServiceCall<HyperVSharedVhdxCollection>(
					"Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement",
					"GetSharedVirtualDisks",
					parameters);
				// End performance log
				performanceLogger.EndMark(tag);

				return x;
			}
			else
			{
				// Start performance log
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetSharedVirtualDisks()");

				// This overload takes only the bound URI and the verb, because a GET carries no
				// request body.
				var x = this.ExecuteServiceCall<HyperVSharedVhdxCollection>(
					uriTemplate.BindByName(this.Uri, headers),
					"GET");
				// End performance log
				performanceLogger.EndMark(tag);

				return x;
			}
		}

		/// <summary>
		/// Begins getting the shared virtual disks asynchronously.
		/// </summary>
		/// <returns>A <see cref="Task"/> which Results property contains the requested data object.</returns>
		public Task<HyperVSharedVhdxCollection> StartGetSharedVirtualDisks()
		{
			// Asynchronous form of GetSharedVirtualDisks. It has the same template, verb and empty
			// argument list.
			UriTemplate uriTemplate;
			NameValueCollection headers;
			List<object> parameters;

			uriTemplate = new UriTemplate("getSharedVirtualDisks");
			headers = new NameValueCollection();

			parameters = new List<object>();

			if (this.DoInMemoryCalls)
			{
				// Start performance log
				WebPerformanceLogger performanceLoggerInMemory = WebPerformanceLogger.Current;
				string tagInMemory = performanceLoggerInMemory is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLoggerInMemory.StartMark(tagInMemory, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetSharedVirtualDisks()");

				Task<HyperVSharedVhdxCollection> task = this.StartExecuteInMemoryServiceCall<HyperVSharedVhdxCollection>(
					"Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement",
					"GetSharedVirtualDisks",
					parameters);

				// End performance log
				task.ContinueWith(t => performanceLoggerInMemory.EndMark(tagInMemory));

				return task;
			}

			// Start performance log
			WebPerformanceLogger performanceNotInMemoryLogger = WebPerformanceLogger.Current;
			string tag = performanceNotInMemoryLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceNotInMemoryLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetSharedVirtualDisks()");

			// Reached only when DoInMemoryCalls is false, because the in-memory branch returns
			// early.
			Task<HyperVSharedVhdxCollection> ret = this.StartExecuteServiceCall<HyperVSharedVhdxCollection>(
				uriTemplate.BindByName(this.Uri, headers),
				"GET");

			// End performance log
			ret.ContinueWith(t => performanceNotInMemoryLogger.EndMark(tag));

			return ret;
		}

		/// <summary>
		/// Gets the shared virtual disks, using the known ETag to check for changes.
		/// </summary>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns>
		/// A cached response containing the shared virtual disks.
		/// </returns>
		public CachedResponse<HyperVSharedVhdxCollection> CachedGetSharedVirtualDisks(string knownETag)
		{
			// Does not check DoInMemoryCalls, so this method always goes over HTTP. The argument
			// list built below is never passed to any call.
			UriTemplate uriTemplate;
			NameValueCollection headers;
			List<object> parameters;

			uriTemplate = new UriTemplate("getSharedVirtualDisks");
			headers = new NameValueCollection();

			parameters = new List<object>();

			// Start performance log
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			// Uses the GetSharedVirtualDisks label, so cached and uncached timings are grouped
			// under the same name.
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetSharedVirtualDisks()");

			// This overload takes knownETag as a third argument and returns a CachedResponse
			// wrapper rather than the bare collection.
			var x = this.ExecuteServiceCall<HyperVSharedVhdxCollection>(
				uriTemplate.BindByName(this.Uri, headers), "GET", knownETag);
			// End performance log
			performanceLogger.EndMark(tag);
			return x;
		}

		/// <summary>
		/// Begins getting the shared virtual disks asynchronously, using the known ETag to check for changes.
		/// </summary>
		/// <param name="knownETag">The known ETag.</param>
		/// <returns>A <see cref="Task"/> which Results property contains the requested data object.</returns>
		public Task<CachedResponse<HyperVSharedVhdxCollection>> StartCachedGetSharedVirtualDisks(string knownETag)
		{
			// Asynchronous form of CachedGetSharedVirtualDisks. It also always uses HTTP, whatever
			// DoInMemoryCalls says.
			UriTemplate uriTemplate;
			NameValueCollection headers;
			List<object> parameters;

			uriTemplate = new UriTemplate("getSharedVirtualDisks");
			headers = new NameValueCollection();

			parameters = new List<object>();

			// Start performance log
			WebPerformanceLogger performanceNotInMemoryLogger = WebPerformanceLogger.Current;
			string tag = performanceNotInMemoryLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceNotInMemoryLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVServerMetadataManagement.GetSharedVirtualDisks()");

			// The type argument is the payload type, while the returned task carries a
			// CachedResponse wrapping it. This is the same ETag overload shape as the synchronous
			// call.
			Task<CachedResponse<HyperVSharedVhdxCollection>> ret = this.StartExecuteServiceCall<HyperVSharedVhdxCollection>(
				uriTemplate.BindByName(this.Uri, headers),
				"GET",
				knownETag);

			// End performance log
			ret.ContinueWith(t => performanceNotInMemoryLogger.EndMark(tag));

			return ret;
		}

		#endregion IHyperVServerMetadataManagement interface methods
	}
}
