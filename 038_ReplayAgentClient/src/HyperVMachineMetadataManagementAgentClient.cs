/*
 * Exposes the agent's Hyper-V machine metadata operations as a client that either dispatches each
 * call in process or sends an HTTP GET under the hypervMachine/ address. The choice depends on the
 * DoInMemoryCalls flag set at construction. Three operations (metadata, state metadata, and
 * connection verification, plain and with an NTLM query value) each come in four forms: blocking,
 * Task-returning, ETag-aware blocking and ETag-aware Task-returning. Every form fills a
 * UriTemplate with encoded arguments, keeps the raw arguments in order for in-process dispatch,
 * opens a performance mark, runs the call through the base class and closes the mark. The
 * ETag-aware forms always take the HTTP path.
 */
namespace Replay.Agent.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using Microsoft.Http;
    using Microsoft.Http.Headers;
    using Replay.Common.Contracts.Virtualization.HyperV.Protection;
    using Replay.Profiling;
    using WCFClientBase;

    /// <summary>
    /// Declares no fields of its own. The base address, both flags and all transport work come from
    /// WCFClientBase.ClientBase. Each method builds its template, parameter collection and
    /// positional list fresh on every call, so nothing created by one call is reused by the next.
    /// </summary>
    public class HyperVMachineMetadataManagementAgentClient : WCFClientBase.ClientBase, IHyperVMachineMetadataManagementAgentClient
    {
        internal HyperVMachineMetadataManagementAgentClient(WCFClientBase.IClientAuthentication clientProxy, System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new System.Uri(uri, "hypervMachine/"))
        {
            // Read at the start of every blocking and Task-returning method to pick in-process
            // dispatch over HTTP. The ETag-aware methods never read it and always send a request.
            this.DoInMemoryCalls = doInMemoryCalls;
            // Stored on the base for its own request handling; no method in this class reads it.
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Passes this.Uri to the base. This is the same base address every request here binds its
        /// template against, so the reset applies to the address these calls use.
        /// </summary>
        public void ResetConnection()
        {
            base.ResetConnection(this.Uri);
        }

        /// <summary>
        /// Fetches metadata for one machine. machineId travels two ways: encoded into the
        /// {machineId} path segment for HTTP, and unchanged as the only entry of the positional
        /// list for in-process dispatch.
        /// </summary>
        public Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineMetadata GetVirtualMachineMetadata(string machineId)
        {
            // A relative template; BindByName later combines it with this.Uri, so an encoded id of
            // vm1 yields a path ending in vm1/metadata/. The same template and mark label are
            // repeated in the other three forms of this operation, so a route change has to be
            // made in all four.
            var uriTemplate = new System.UriTemplate("{machineId}/metadata/");
            // Keys must match the placeholder names in the template exactly, because BindByName
            // fills each placeholder by looking up its name here.
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));

            // Raw, unencoded values in parameter order. The in-process call receives them as a
            // plain list with no names, so adding or reordering a parameter means keeping this
            // list in step with the operation's signature.
            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);

            // The transport is decided per call. Both branches open and close a mark under the
            // same label, so timings from either mode land under one name.
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // Only a WebPerformanceLoggerImplementation gets a fresh GUID as the mark key,
                // which keeps overlapping calls apart. Any other logger receives the same empty
                // key on every call.
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The label names the contract operation rather than this client method. The Start
                // and Cached forms use the identical label, so all four forms are grouped together
                // in the timings.
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.GetVirtualMachineMetadata()");
                // Dispatches by the contract interface name and operation name given as strings.
                // These must match the contract's names. The HTTP branch never uses them, so a
                // mismatch shows up only when DoInMemoryCalls is true.
                var result = this.ExecuteInMemoryServiceCall<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineMetadata>("Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement", "GetVirtualMachineMetadata", _nonEncodedParameters);
                // Reached only when a value comes back; if the call throws, the exception leaves
                // the method before EndMark runs.
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.GetVirtualMachineMetadata()");
                // Binds the encoded values into the template under this.Uri and sends a GET. The
                // base returns the result as the requested metadata type, and the mark closes
                // after the value arrives.
                var result = this.ExecuteServiceCall<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineMetadata>(uriTemplate.BindByName(this.Uri, templateParameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task-returning form: the call is started here and the method returns without waiting for
        /// it. The mark opens before the call starts and closes when the task completes.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineMetadata> StartGetVirtualMachineMetadata(string machineId)
        {
            var uriTemplate = new System.UriTemplate("{machineId}/metadata/");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);
            
           	if (this.DoInMemoryCalls)
        	{
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.GetVirtualMachineMetadata()");
				var result = this.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineMetadata>("Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement", "GetVirtualMachineMetadata", _nonEncodedParameters);
				// A ContinueWith with no options runs on any completion, including fault and
				// cancellation, so the mark closes in every case. The original task is returned,
				// not the continuation, so callers see the call's own result or exception and do
				// not wait on EndMark.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
        	}	
        	else
        	{
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.GetVirtualMachineMetadata()");
				// Same as the in-process branch except for transport; the HTTP request is bound
				// from the encoded template values, not the raw list.
				var result = this.StartExecuteServiceCall<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineMetadata>(uriTemplate.BindByName(this.Uri, templateParameters), "GET");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
        	}
	    }
	    
	    /// <summary>
	    /// ETag-aware blocking form: always uses the HTTP path, whatever DoInMemoryCalls says. It
	    /// returns a CachedResponse wrapper instead of the bare metadata.
	    /// </summary>
	    public WCFClientBase.CachedResponse<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineMetadata> CachedGetVirtualMachineMetadata(string machineId, string knownETag)
        {
            var uriTemplate = new System.UriTemplate("{machineId}/metadata/");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.GetVirtualMachineMetadata()");
			// knownETag is passed as a third argument to the same base call the plain GET uses.
			// How it is applied, including for null or empty values, is decided by the base.
			var result = this.ExecuteServiceCall<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineMetadata>(uriTemplate.BindByName(this.Uri, templateParameters), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
        }
	    
	    /// <summary>
	    /// Combines the ETag-aware request with the Task pattern. It returns a task of
	    /// CachedResponse, and the mark closes through a continuation exactly as in the other Task
	    /// forms.
	    /// </summary>
	    public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineMetadata>> StartCachedGetVirtualMachineMetadata(string machineId, string knownETag)
        {
            var uriTemplate = new System.UriTemplate("{machineId}/metadata/");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.GetVirtualMachineMetadata()");
			var result = this.StartExecuteServiceCall<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineMetadata>(uriTemplate.BindByName(this.Uri, templateParameters), "GET", knownETag);
			// The continuation closes the mark whether the request succeeds, fails or is
			// cancelled.
			result.ContinueWith(t => performanceLogger.EndMark(tag));
			return result;
	    }
	    
        /// <summary>
        /// Same four-form shape as the metadata operation, but against the stateMetadata/ route,
        /// the GetVirtualMachineStateMetadata operation name and its own mark label.
        /// </summary>
        public Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineStateMetadata GetVirtualMachineStateMetadata(string machineId)
        {
            // The trailing slash is part of the route as written. The connect routes below have
            // none, so each template has to stay exactly as it is here.
            var uriTemplate = new System.UriTemplate("{machineId}/stateMetadata/");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);

            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.GetVirtualMachineStateMetadata()");
                // The operation name string differs from the metadata one. When copying a block
                // between operations, the template, the label and this name all have to change
                // together.
                var result = this.ExecuteInMemoryServiceCall<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineStateMetadata>("Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement", "GetVirtualMachineStateMetadata", _nonEncodedParameters);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.GetVirtualMachineStateMetadata()");
                var result = this.ExecuteServiceCall<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineStateMetadata>(uriTemplate.BindByName(this.Uri, templateParameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Asynchronous counterpart of GetVirtualMachineStateMetadata, with the same branch choice
        /// and continuation-based mark closing.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineStateMetadata> StartGetVirtualMachineStateMetadata(string machineId)
        {
            var uriTemplate = new System.UriTemplate("{machineId}/stateMetadata/");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);
            
           	if (this.DoInMemoryCalls)
        	{
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.GetVirtualMachineStateMetadata()");
				var result = this.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineStateMetadata>("Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement", "GetVirtualMachineStateMetadata", _nonEncodedParameters);
				// Closes the mark on any outcome; the caller receives the untouched call task.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
        	}	
        	else
        	{
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.GetVirtualMachineStateMetadata()");
				var result = this.StartExecuteServiceCall<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineStateMetadata>(uriTemplate.BindByName(this.Uri, templateParameters), "GET");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
        	}
	    }
	    
	    /// <summary>
	    /// ETag-aware blocking form for state metadata. It is HTTP only and wraps the result in a
	    /// CachedResponse.
	    /// </summary>
	    public WCFClientBase.CachedResponse<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineStateMetadata> CachedGetVirtualMachineStateMetadata(string machineId, string knownETag)
        {
            var uriTemplate = new System.UriTemplate("{machineId}/stateMetadata/");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.GetVirtualMachineStateMetadata()");
			var result = this.ExecuteServiceCall<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineStateMetadata>(uriTemplate.BindByName(this.Uri, templateParameters), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
        }
	    
	    /// <summary>
	    /// ETag-aware Task form for state metadata. The continuation closes the mark whatever the
	    /// outcome.
	    /// </summary>
	    public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineStateMetadata>> StartCachedGetVirtualMachineStateMetadata(string machineId, string knownETag)
        {
            var uriTemplate = new System.UriTemplate("{machineId}/stateMetadata/");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.GetVirtualMachineStateMetadata()");
			var result = this.StartExecuteServiceCall<Replay.Common.Contracts.Virtualization.HyperV.Protection.HyperVVirtualMachineStateMetadata>(uriTemplate.BindByName(this.Uri, templateParameters), "GET", knownETag);
			result.ContinueWith(t => performanceLogger.EndMark(tag));
			return result;
	    }
	    
        /// <summary>
        /// Asks the service's connect route about one machine and returns the Guid it produces.
        /// Both transports return the value of the contract's VerifyConnect operation.
        /// </summary>
        public System.Guid VerifyConnect(string machineId)
        {
            // No trailing slash here, unlike the metadata routes, so an encoded id of vm1 gives a
            // path ending in vm1/connect.
            var uriTemplate = new System.UriTemplate("{machineId}/connect");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);

            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.VerifyConnect()");
                // Guid is a value type, so the result here is never null; failures surface only as
                // exceptions.
                var result = this.ExecuteInMemoryServiceCall<System.Guid>("Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement", "VerifyConnect", _nonEncodedParameters);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.VerifyConnect()");
                var result = this.ExecuteServiceCall<System.Guid>(uriTemplate.BindByName(this.Uri, templateParameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of VerifyConnect; it returns at once with a task that yields the Guid.
        /// </summary>
        public System.Threading.Tasks.Task<System.Guid> StartVerifyConnect(string machineId)
        {
            var uriTemplate = new System.UriTemplate("{machineId}/connect");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);
            
           	if (this.DoInMemoryCalls)
        	{
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.VerifyConnect()");
				var result = this.StartExecuteInMemoryServiceCall<System.Guid>("Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement", "VerifyConnect", _nonEncodedParameters);
				// Mark handling matches the other Task forms: closed on completion of any kind,
				// with the original task returned.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
        	}	
        	else
        	{
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.VerifyConnect()");
				var result = this.StartExecuteServiceCall<System.Guid>(uriTemplate.BindByName(this.Uri, templateParameters), "GET");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
        	}
	    }
	    
	    /// <summary>
	    /// ETag-aware VerifyConnect. It always sends an HTTP request and returns a CachedResponse
	    /// wrapping the Guid.
	    /// </summary>
	    public WCFClientBase.CachedResponse<System.Guid> CachedVerifyConnect(string machineId, string knownETag)
        {
            var uriTemplate = new System.UriTemplate("{machineId}/connect");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.VerifyConnect()");
			var result = this.ExecuteServiceCall<System.Guid>(uriTemplate.BindByName(this.Uri, templateParameters), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
        }
	    
	    /// <summary>
	    /// ETag-aware Task form of VerifyConnect. It is HTTP only, with the mark closed through a
	    /// continuation.
	    /// </summary>
	    public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<System.Guid>> StartCachedVerifyConnect(string machineId, string knownETag)
        {
            var uriTemplate = new System.UriTemplate("{machineId}/connect");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.VerifyConnect()");
			var result = this.StartExecuteServiceCall<System.Guid>(uriTemplate.BindByName(this.Uri, templateParameters), "GET", knownETag);
			result.ContinueWith(t => performanceLogger.EndMark(tag));
			return result;
	    }
	    
        /// <summary>
        /// The same connect route with a second argument. useNtlmOnly is taken as a string and
        /// passed on as given, not parsed into a bool by this client.
        /// </summary>
        public System.Guid VerifyConnectWithOptionalAuthentication(string machineId, string useNtlmOnly)
        {
            // The template carries one path placeholder and one query placeholder. With encoded
            // values vm1 and true, it binds to a path ending in vm1/connect/?useNtlmOnly=true.
            // Note the slash before the query, which the plain connect route does not have.
            var uriTemplate = new System.UriTemplate("{machineId}/connect/?useNtlmOnly={useNtlmOnly}");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));
            // The query value goes through the same encoder as the path value before BindByName
            // places it into the query string.
            templateParameters.Add("useNtlmOnly", WCFClientBase.ParameterEncoder.Encode(useNtlmOnly));

            // The order is machineId then useNtlmOnly, matching the operation's parameter order.
            // Swapping the two Add calls would hand the flag text to the in-process call as the
            // machine id.
            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);
            _nonEncodedParameters.Add(useNtlmOnly);

            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.VerifyConnectWithOptionalAuthentication()");
                // Targets the VerifyConnectWithOptionalAuthentication contract operation with both
                // raw values in order.
                var result = this.ExecuteInMemoryServiceCall<System.Guid>("Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement", "VerifyConnectWithOptionalAuthentication", _nonEncodedParameters);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.VerifyConnectWithOptionalAuthentication()");
                var result = this.ExecuteServiceCall<System.Guid>(uriTemplate.BindByName(this.Uri, templateParameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of the NTLM-flag variant; it returns immediately with the task of the Guid.
        /// </summary>
        public System.Threading.Tasks.Task<System.Guid> StartVerifyConnectWithOptionalAuthentication(string machineId, string useNtlmOnly)
        {
            var uriTemplate = new System.UriTemplate("{machineId}/connect/?useNtlmOnly={useNtlmOnly}");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));
            templateParameters.Add("useNtlmOnly", WCFClientBase.ParameterEncoder.Encode(useNtlmOnly));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);
            _nonEncodedParameters.Add(useNtlmOnly);
            
           	if (this.DoInMemoryCalls)
        	{
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.VerifyConnectWithOptionalAuthentication()");
				var result = this.StartExecuteInMemoryServiceCall<System.Guid>("Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement", "VerifyConnectWithOptionalAuthentication", _nonEncodedParameters);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
        	}	
        	else
        	{
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.VerifyConnectWithOptionalAuthentication()");
				var result = this.StartExecuteServiceCall<System.Guid>(uriTemplate.BindByName(this.Uri, templateParameters), "GET");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
        	}
	    }
	    
	    /// <summary>
	    /// ETag-aware NTLM-flag variant. knownETag comes last and is neither part of the template
	    /// nor of the positional list; it goes only to the base call.
	    /// </summary>
	    public WCFClientBase.CachedResponse<System.Guid> CachedVerifyConnectWithOptionalAuthentication(string machineId, string useNtlmOnly, string knownETag)
        {
            var uriTemplate = new System.UriTemplate("{machineId}/connect/?useNtlmOnly={useNtlmOnly}");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));
            templateParameters.Add("useNtlmOnly", WCFClientBase.ParameterEncoder.Encode(useNtlmOnly));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);
            _nonEncodedParameters.Add(useNtlmOnly);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.VerifyConnectWithOptionalAuthentication()");
			var result = this.ExecuteServiceCall<System.Guid>(uriTemplate.BindByName(this.Uri, templateParameters), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
        }
	    
	    /// <summary>
	    /// ETag-aware Task form of the NTLM-flag variant. It always uses HTTP and closes the mark
	    /// through a continuation.
	    /// </summary>
	    public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<System.Guid>> StartCachedVerifyConnectWithOptionalAuthentication(string machineId, string useNtlmOnly, string knownETag)
        {
            var uriTemplate = new System.UriTemplate("{machineId}/connect/?useNtlmOnly={useNtlmOnly}");
            var templateParameters = new NameValueCollection();
            templateParameters.Add("machineId", WCFClientBase.ParameterEncoder.Encode(machineId));
            templateParameters.Add("useNtlmOnly", WCFClientBase.ParameterEncoder.Encode(useNtlmOnly));

            var _nonEncodedParameters = new List<object>();
            _nonEncodedParameters.Add(machineId);
            _nonEncodedParameters.Add(useNtlmOnly);

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Metadata.IHyperVMachineMetadataManagement.VerifyConnectWithOptionalAuthentication()");
			var result = this.StartExecuteServiceCall<System.Guid>(uriTemplate.BindByName(this.Uri, templateParameters), "GET", knownETag);
			result.ContinueWith(t => performanceLogger.EndMark(tag));
			return result;
	    }
	    
    }
}
