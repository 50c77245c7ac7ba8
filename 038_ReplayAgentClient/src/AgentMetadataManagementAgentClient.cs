/*
 * Exposes the agent's metadata operations as typed client calls, each in a blocking form and a
 * Task-returning Start form, and for the parameterless and name-keyed GET reads also in ETag-aware
 * Cached forms. Each call builds a relative UriTemplate under the metadata/ base address. It then
 * either dispatches by contract and method name to an in-process implementation when
 * DoInMemoryCalls is set, or sends an HTTP request (PUT or POST with a body, GET otherwise)
 * through the ClientBase helpers. Every call is bracketed by a StartMark/EndMark pair on the
 * current WebPerformanceLogger, keyed by a per-call tag. The Cached forms have no in-memory branch
 * and always take the HTTP path.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.Storage.Deduplication;
using Replay.Profiling;
using WCFClientBase;
using StringCollection = Replay.Common.Contracts.CollectionDataContracts.StringCollection;

namespace Replay.Agent.Client
{
  /// <summary>
  /// The class keeps no per-call state in fields: each operation builds its template, parameter
  /// collection and argument list afresh. It reads the base-class Uri and the DoInMemoryCalls flag
  /// each time it is called, so calls on one instance share only those values and the base-class
  /// connection.
  /// </summary>
  public class AgentMetadataManagementAgentClient : ClientBase, IAgentMetadataManagementAgentClient
  {
    internal AgentMetadataManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
      : base(clientProxy,  new Uri(uri, "metadata/"))
    {      
      // Every non-cached operation reads this flag to choose between in-process dispatch by name
      // and a real HTTP request.
      this.DoInMemoryCalls = doInMemoryCalls;
      this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
    }

    /// <summary>
    /// Force construction of a new ServiceClient.
    /// </summary>    
    public void ResetConnection()
    {
      // Passes the base-class Uri, which already ends in metadata/ from the constructor, so the
      // rebuilt connection targets the same service root. Nothing per-operation needs clearing,
      // because each call rebuilds its template and parameters.
      this.ResetConnection(Uri);
    }

    /// <summary>
    /// Handler for GetCurrent
    /// </summary>    
		public AgentMetadata GetCurrent( MetadataCredentials metadataCredentials) {
		  
			var uriTemplate = new UriTemplate("fullMetadata");			
			var templateParameters = new NameValueCollection();
			// Only the in-memory branch consumes this list. It receives the values together with
			// the contract and method names rather than as typed arguments. The HTTP branch sends
			// the credentials object directly.
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(metadataCredentials);
			
			// These two strings name the contract interface and operation for in-process dispatch.
			// The compiler does not check them, so renaming the contract method without editing
			// these strings goes unnoticed until the call runs.
			var serviceName = "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement";
			var methodName = "GetCurrent";

			// The logger is fetched from WebPerformanceLogger.Current on every call rather than
			// stored on the client, so a change of current logger applies to the next call.
			var logger = WebPerformanceLogger.Current;
			// A fresh GUID tag is created only when the current logger is a
			// WebPerformanceLoggerImplementation. For any other logger the tag is the empty
			// string, so concurrent calls are not told apart by tag.
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			// The label is the fully qualified contract method name. The Start form uses the same
			// label, so timings of the blocking and task forms are recorded under one name.
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrent()");

			AgentMetadata result;
			// The flag is checked per call. The in-memory branch builds no address at all, and the
			// HTTP branch ignores methodParameterValues.
			if (this.DoInMemoryCalls) {
				result = this.ExecuteInMemoryServiceCall<AgentMetadata>(serviceName, methodName, methodParameterValues);
			} else {
				// Sends the credentials with PUT to the bound address. The first type argument
				// tells the helper to read the response as AgentMetadata, and the second names the
				// body type.
				result = this.ExecuteServiceCall<AgentMetadata, MetadataCredentials>(uriTemplate.BindByName(Uri, templateParameters), metadataCredentials, "PUT");
			}
			// Reached only when the call above returns. If that call throws, the exception leaves
			// the method before this line and the mark opened above is not ended here.
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of GetCurrent, with the same address, verb and arguments. The mark is opened
		/// before the task is started and closed by a continuation, so the timed span covers the
		/// whole asynchronous call, not just its start. The returned task is the original one, not
		/// the continuation, so callers see its result or exception unchanged. EndMark may run just
		/// after they observe completion.
		/// </summary>
		public Task<AgentMetadata> StartGetCurrent( MetadataCredentials metadataCredentials) {
		  
			var uriTemplate = new UriTemplate("fullMetadata");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(metadataCredentials);
			
			// Logger and tag are set up inside each branch, so exactly one mark is opened per
			// call, whichever route is taken.
			if (this.DoInMemoryCalls) {
				var logger2 = WebPerformanceLogger.Current;
				var newGuid2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger2.StartMark(newGuid2, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrent()");

				// These literals repeat the contract and method names held in locals by
				// GetCurrent. Editing one form alone would send the blocking and task forms to
				// different operations.
				var task = StartExecuteInMemoryServiceCall<AgentMetadata>("Replay.Agent.Contracts.Metadata.IAgentMetadataManagement", "GetCurrent", methodParameterValues);
				// A continuation created with default options runs whether the task succeeds,
				// faults or is cancelled, so the mark is closed on every outcome. The continuation
				// task itself is neither returned nor awaited.
				task.ContinueWith(t => logger2.EndMark(newGuid2));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current;
				var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrent()");
				
				// Starts the PUT request and returns at once with a task that completes with the
				// AgentMetadata result.
				var task = StartExecuteServiceCall<AgentMetadata, MetadataCredentials>(uriTemplate.BindByName(Uri, templateParameters), metadataCredentials, "PUT");
				task.ContinueWith(t =>								
				{
				  logger.EndMark(traceTag);				  
				});
				return task;
			}
			
					
		}

    /// <summary>
    /// Handler for GetCurrentCluster
    /// </summary>    
		public AgentMetadata GetCurrentCluster( MetadataCredentials metadataCredentials) {
		  
			// Same flow as GetCurrent, but bound to fullClusterMetadata and dispatched as
			// GetCurrentCluster. It still sends the credentials with PUT and still returns
			// AgentMetadata.
			var uriTemplate = new UriTemplate("fullClusterMetadata");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(metadataCredentials);
			
			var serviceName = "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement";
			var methodName = "GetCurrentCluster";

			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			// When copying this pattern for a new operation, the label, the template and the
			// dispatch name have to be changed together. Otherwise timings or in-memory calls land
			// under another operation's name.
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentCluster()");

			AgentMetadata result;
			if (this.DoInMemoryCalls) {
				result = this.ExecuteInMemoryServiceCall<AgentMetadata>(serviceName, methodName, methodParameterValues);
			} else {
				// The PUT body is the same MetadataCredentials object that the in-memory branch
				// receives as its only argument.
				result = this.ExecuteServiceCall<AgentMetadata, MetadataCredentials>(uriTemplate.BindByName(Uri, templateParameters), metadataCredentials, "PUT");
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of GetCurrentCluster. The mark handling matches StartGetCurrent: opened before
		/// the task starts and closed by a continuation on any completion.
		/// </summary>
		public Task<AgentMetadata> StartGetCurrentCluster( MetadataCredentials metadataCredentials) {
		  
			var uriTemplate = new UriTemplate("fullClusterMetadata");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(metadataCredentials);
			
			if (this.DoInMemoryCalls) {
				var logger2 = WebPerformanceLogger.Current;
				var newGuid2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger2.StartMark(newGuid2, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentCluster()");

				var task = StartExecuteInMemoryServiceCall<AgentMetadata>("Replay.Agent.Contracts.Metadata.IAgentMetadataManagement", "GetCurrentCluster", methodParameterValues);
				// The continuation captures logger2 and newGuid2, so the mark is ended on the same
				// logger instance that started it, even if Current changes meanwhile.
				task.ContinueWith(t => logger2.EndMark(newGuid2));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current;
				var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentCluster()");
				
				// Returns the request task as soon as it is started; the caller decides whether to
				// wait on it.
				var task = StartExecuteServiceCall<AgentMetadata, MetadataCredentials>(uriTemplate.BindByName(Uri, templateParameters), metadataCredentials, "PUT");
				task.ContinueWith(t =>								
				{
				  logger.EndMark(traceTag);				  
				});
				return task;
			}
			
					
		}

    /// <summary>
    /// Handler for GetCurrentClusterSummary
    /// </summary>    
		public AgentSummaryMetadata GetCurrentClusterSummary( MetadataCredentials metadataCredentials) {
		  
			// Same flow again, but the result type is AgentSummaryMetadata. Both branches name
			// that type in their generic arguments, so the HTTP response and the in-memory return
			// value are both read as a summary rather than as full metadata.
			var uriTemplate = new UriTemplate("fullClusterSummaryMetadata");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(metadataCredentials);
			
			var serviceName = "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement";
			var methodName = "GetCurrentClusterSummary";

			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentClusterSummary()");

			AgentSummaryMetadata result;
			if (this.DoInMemoryCalls) {
				result = this.ExecuteInMemoryServiceCall<AgentSummaryMetadata>(serviceName, methodName, methodParameterValues);
			} else {
				// The request is still a PUT carrying MetadataCredentials; only the result type
				// and the template differ from GetCurrentCluster.
				result = this.ExecuteServiceCall<AgentSummaryMetadata, MetadataCredentials>(uriTemplate.BindByName(Uri, templateParameters), metadataCredentials, "PUT");
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of GetCurrentClusterSummary, with one mark per call that a continuation ends
		/// when the task completes in any state.
		/// </summary>
		public Task<AgentSummaryMetadata> StartGetCurrentClusterSummary( MetadataCredentials metadataCredentials) {
		  
			var uriTemplate = new UriTemplate("fullClusterSummaryMetadata");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(metadataCredentials);
			
			if (this.DoInMemoryCalls) {
				var logger2 = WebPerformanceLogger.Current;
				var newGuid2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger2.StartMark(newGuid2, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentClusterSummary()");

				var task = StartExecuteInMemoryServiceCall<AgentSummaryMetadata>("Replay.Agent.Contracts.Metadata.IAgentMetadataManagement", "GetCurrentClusterSummary", methodParameterValues);
				task.ContinueWith(t => logger2.EndMark(newGuid2));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current;
				var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentClusterSummary()");
				
				var task = StartExecuteServiceCall<AgentSummaryMetadata, MetadataCredentials>(uriTemplate.BindByName(Uri, templateParameters), metadataCredentials, "PUT");
				task.ContinueWith(t =>								
				{
				  logger.EndMark(traceTag);				  
				});
				return task;
			}
			
					
		}

    /// <summary>
    /// Handler for GetCurrentSummary
    /// </summary>    
		public AgentSummaryMetadata GetCurrentSummary( MetadataCredentials metadataCredentials) {
		  
			// Non-cluster counterpart of GetCurrentClusterSummary: it uses the summaryMetadata
			// template and PUT with credentials, and returns AgentSummaryMetadata.
			var uriTemplate = new UriTemplate("summaryMetadata");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(metadataCredentials);
			
			var serviceName = "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement";
			var methodName = "GetCurrentSummary";

			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentSummary()");

			AgentSummaryMetadata result;
			if (this.DoInMemoryCalls) {
				result = this.ExecuteInMemoryServiceCall<AgentSummaryMetadata>(serviceName, methodName, methodParameterValues);
			} else {
				// The bound address here is the base address followed by summaryMetadata. The
				// template has no variables, so the empty parameter collection is enough for
				// BindByName.
				result = this.ExecuteServiceCall<AgentSummaryMetadata, MetadataCredentials>(uriTemplate.BindByName(Uri, templateParameters), metadataCredentials, "PUT");
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of GetCurrentSummary. The label is the same as the blocking form, so both are
		/// timed under GetCurrentSummary.
		/// </summary>
		public Task<AgentSummaryMetadata> StartGetCurrentSummary( MetadataCredentials metadataCredentials) {
		  
			var uriTemplate = new UriTemplate("summaryMetadata");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(metadataCredentials);
			
			if (this.DoInMemoryCalls) {
				var logger2 = WebPerformanceLogger.Current;
				var newGuid2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger2.StartMark(newGuid2, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentSummary()");

				var task = StartExecuteInMemoryServiceCall<AgentSummaryMetadata>("Replay.Agent.Contracts.Metadata.IAgentMetadataManagement", "GetCurrentSummary", methodParameterValues);
				task.ContinueWith(t => logger2.EndMark(newGuid2));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current;
				var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentSummary()");
				
				var task = StartExecuteServiceCall<AgentSummaryMetadata, MetadataCredentials>(uriTemplate.BindByName(Uri, templateParameters), metadataCredentials, "PUT");
				task.ContinueWith(t =>								
				{
				  logger.EndMark(traceTag);				  
				});
				return task;
			}
			
					
		}

    /// <summary>
    /// Handler for VerifyCredentials
    /// </summary>    
		public AgentMetadata VerifyCredentials( MetadataCredentials metadataCredentials) {
		  
			// Sends the credentials to the credentials endpoint with PUT and returns
			// AgentMetadata. The shape matches GetCurrent; only the address and dispatch name
			// differ.
			var uriTemplate = new UriTemplate("credentials");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(metadataCredentials);
			
			var serviceName = "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement";
			var methodName = "VerifyCredentials";

			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.VerifyCredentials()");

			AgentMetadata result;
			if (this.DoInMemoryCalls) {
				result = this.ExecuteInMemoryServiceCall<AgentMetadata>(serviceName, methodName, methodParameterValues);
			} else {
				// The outcome of the check arrives as an AgentMetadata value. Failures reported by
				// the helper as exceptions pass straight out, before EndMark.
				result = this.ExecuteServiceCall<AgentMetadata, MetadataCredentials>(uriTemplate.BindByName(Uri, templateParameters), metadataCredentials, "PUT");
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of VerifyCredentials. Any exception from the request surfaces through the
		/// returned task, while the continuation still ends the mark.
		/// </summary>
		public Task<AgentMetadata> StartVerifyCredentials( MetadataCredentials metadataCredentials) {
		  
			var uriTemplate = new UriTemplate("credentials");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(metadataCredentials);
			
			if (this.DoInMemoryCalls) {
				var logger2 = WebPerformanceLogger.Current;
				var newGuid2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger2.StartMark(newGuid2, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.VerifyCredentials()");

				var task = StartExecuteInMemoryServiceCall<AgentMetadata>("Replay.Agent.Contracts.Metadata.IAgentMetadataManagement", "VerifyCredentials", methodParameterValues);
				task.ContinueWith(t => logger2.EndMark(newGuid2));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current;
				var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.VerifyCredentials()");
				
				var task = StartExecuteServiceCall<AgentMetadata, MetadataCredentials>(uriTemplate.BindByName(Uri, templateParameters), metadataCredentials, "PUT");
				task.ContinueWith(t =>								
				{
				  logger.EndMark(traceTag);				  
				});
				return task;
			}
			
					
		}

    /// <summary>
    /// Handler for GetCurrentDeduplicationJobs
    /// </summary>    
		public DeduplicationJobInfoCollection GetCurrentDeduplicationJobs() {
		  
			// Parameterless read. With no body and no template variables, the HTTP branch issues a
			// GET to currentDeduplicationJobs and the in-memory branch is given an empty argument
			// list.
			var uriTemplate = new UriTemplate("currentDeduplicationJobs");			
			var templateParameters = new NameValueCollection();
			// Left empty because the operation takes no arguments, so the in-memory dispatch
			// receives zero values.
			var methodParameterValues = new List<object>();

			
			var serviceName = "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement";
			var methodName = "GetCurrentDeduplicationJobs";

			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentDeduplicationJobs()");

			DeduplicationJobInfoCollection result;
			if (this.DoInMemoryCalls) {
				result = this.ExecuteInMemoryServiceCall<DeduplicationJobInfoCollection>(serviceName, methodName, methodParameterValues);
			} else {
				// Uses the helper overload with a single type argument because a GET carries no
				// body. The PUT calls above also name a body type.
				result = this.ExecuteServiceCall<DeduplicationJobInfoCollection>(uriTemplate.BindByName(Uri, templateParameters), "GET");
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of GetCurrentDeduplicationJobs, using the same empty argument list and
		/// body-less GET.
		/// </summary>
		public Task<DeduplicationJobInfoCollection> StartGetCurrentDeduplicationJobs() {
		  
			var uriTemplate = new UriTemplate("currentDeduplicationJobs");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			
			if (this.DoInMemoryCalls) {
				var logger2 = WebPerformanceLogger.Current;
				var newGuid2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger2.StartMark(newGuid2, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentDeduplicationJobs()");

				var task = StartExecuteInMemoryServiceCall<DeduplicationJobInfoCollection>("Replay.Agent.Contracts.Metadata.IAgentMetadataManagement", "GetCurrentDeduplicationJobs", methodParameterValues);
				task.ContinueWith(t => logger2.EndMark(newGuid2));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current;
				var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentDeduplicationJobs()");
				
				var task = StartExecuteServiceCall<DeduplicationJobInfoCollection>(uriTemplate.BindByName(Uri, templateParameters), "GET");
				task.ContinueWith(t =>								
				{
				  logger.EndMark(traceTag);				  
				});
				return task;
			}
			
					
		}

    /// <summary>
    /// Handler for CachedGetCurrentDeduplicationJobs
    /// </summary>    
		public CachedResponse<DeduplicationJobInfoCollection> CachedGetCurrentDeduplicationJobs( string knownETag) {
		  
			// Conditional version of the GET. The caller's knownETag is passed to the helper with
			// the request, and the outcome comes back wrapped in CachedResponse. There is no
			// DoInMemoryCalls branch, so this goes over HTTP even when the client is set for
			// in-memory calls. How an unchanged resource or a null tag shows up inside
			// CachedResponse is decided by the helper, not here.
			var uriTemplate = new UriTemplate("currentDeduplicationJobs");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			
			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			// The label is the plain GetCurrentDeduplicationJobs name, so cached and uncached
			// calls are timed under one label.
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentDeduplicationJobs()");

			CachedResponse<DeduplicationJobInfoCollection> result;
			{
				// The braces only group the call. Passing knownETag selects the helper overload
				// whose result is the CachedResponse wrapper rather than the bare collection.
				result = this.ExecuteServiceCall<DeduplicationJobInfoCollection>(uriTemplate.BindByName(Uri, templateParameters), "GET", knownETag);
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of the cached GET. Like the blocking cached form it has no in-memory branch,
		/// and its single mark is closed by a continuation on any completion.
		/// </summary>
		public Task<CachedResponse<DeduplicationJobInfoCollection>> StartCachedGetCurrentDeduplicationJobs( string knownETag) {
		  
			var uriTemplate = new UriTemplate("currentDeduplicationJobs");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			
			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetCurrentDeduplicationJobs()");
			
			// The task's result is the CachedResponse wrapper, so callers unwrap it themselves
			// after completion.
			var task = StartExecuteServiceCall<DeduplicationJobInfoCollection>(uriTemplate.BindByName(Uri, templateParameters), "GET", knownETag);
			task.ContinueWith(t =>								
			{
			  logger.EndMark(traceTag);				  
			});
			return task;
			
					
		}

    /// <summary>
    /// Handler for GetAgentFeatures
    /// </summary>    
		public AgentFeatures GetAgentFeatures() {
		  
			// Parameterless GET of agentFeatures returning AgentFeatures. The flow matches
			// GetCurrentDeduplicationJobs, including the empty in-memory argument list.
			var uriTemplate = new UriTemplate("agentFeatures");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			
			var serviceName = "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement";
			var methodName = "GetAgentFeatures";

			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetAgentFeatures()");

			AgentFeatures result;
			if (this.DoInMemoryCalls) {
				result = this.ExecuteInMemoryServiceCall<AgentFeatures>(serviceName, methodName, methodParameterValues);
			} else {
				result = this.ExecuteServiceCall<AgentFeatures>(uriTemplate.BindByName(Uri, templateParameters), "GET");
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of GetAgentFeatures; the route is chosen per call by DoInMemoryCalls, as in
		/// the blocking form.
		/// </summary>
		public Task<AgentFeatures> StartGetAgentFeatures() {
		  
			var uriTemplate = new UriTemplate("agentFeatures");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			
			if (this.DoInMemoryCalls) {
				var logger2 = WebPerformanceLogger.Current;
				var newGuid2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger2.StartMark(newGuid2, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetAgentFeatures()");

				var task = StartExecuteInMemoryServiceCall<AgentFeatures>("Replay.Agent.Contracts.Metadata.IAgentMetadataManagement", "GetAgentFeatures", methodParameterValues);
				task.ContinueWith(t => logger2.EndMark(newGuid2));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current;
				var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetAgentFeatures()");
				
				var task = StartExecuteServiceCall<AgentFeatures>(uriTemplate.BindByName(Uri, templateParameters), "GET");
				task.ContinueWith(t =>								
				{
				  logger.EndMark(traceTag);				  
				});
				return task;
			}
			
					
		}

    /// <summary>
    /// Handler for CachedGetAgentFeatures
    /// </summary>    
		public CachedResponse<AgentFeatures> CachedGetAgentFeatures( string knownETag) {
		  
			// ETag-aware GET of agentFeatures. It always goes over HTTP and is timed under the
			// GetAgentFeatures label shared with the uncached forms.
			var uriTemplate = new UriTemplate("agentFeatures");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			
			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetAgentFeatures()");

			CachedResponse<AgentFeatures> result;
			{
				result = this.ExecuteServiceCall<AgentFeatures>(uriTemplate.BindByName(Uri, templateParameters), "GET", knownETag);
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of CachedGetAgentFeatures. The knownETag is handed to the helper unchanged,
		/// and the mark ends when the task completes.
		/// </summary>
		public Task<CachedResponse<AgentFeatures>> StartCachedGetAgentFeatures( string knownETag) {
		  
			var uriTemplate = new UriTemplate("agentFeatures");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			
			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetAgentFeatures()");
			
			var task = StartExecuteServiceCall<AgentFeatures>(uriTemplate.BindByName(Uri, templateParameters), "GET", knownETag);
			task.ContinueWith(t =>								
			{
			  logger.EndMark(traceTag);				  
			});
			return task;
			
					
		}

    /// <summary>
    /// Handler for GetWin32DiskPartitions
    /// </summary>    
		public Win32DiskPartitionCollection GetWin32DiskPartitions() {
		  
			// Parameterless GET of win32DiskPartitions returning Win32DiskPartitionCollection. The
			// same pattern applies: in-memory dispatch by name, or a body-less GET, bracketed by
			// one mark.
			var uriTemplate = new UriTemplate("win32DiskPartitions");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			
			var serviceName = "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement";
			var methodName = "GetWin32DiskPartitions";

			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetWin32DiskPartitions()");

			Win32DiskPartitionCollection result;
			if (this.DoInMemoryCalls) {
				result = this.ExecuteInMemoryServiceCall<Win32DiskPartitionCollection>(serviceName, methodName, methodParameterValues);
			} else {
				result = this.ExecuteServiceCall<Win32DiskPartitionCollection>(uriTemplate.BindByName(Uri, templateParameters), "GET");
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of GetWin32DiskPartitions, opening its mark in whichever branch runs and
		/// ending it in a continuation.
		/// </summary>
		public Task<Win32DiskPartitionCollection> StartGetWin32DiskPartitions() {
		  
			var uriTemplate = new UriTemplate("win32DiskPartitions");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			
			if (this.DoInMemoryCalls) {
				var logger2 = WebPerformanceLogger.Current;
				var newGuid2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger2.StartMark(newGuid2, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetWin32DiskPartitions()");

				var task = StartExecuteInMemoryServiceCall<Win32DiskPartitionCollection>("Replay.Agent.Contracts.Metadata.IAgentMetadataManagement", "GetWin32DiskPartitions", methodParameterValues);
				task.ContinueWith(t => logger2.EndMark(newGuid2));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current;
				var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetWin32DiskPartitions()");
				
				var task = StartExecuteServiceCall<Win32DiskPartitionCollection>(uriTemplate.BindByName(Uri, templateParameters), "GET");
				task.ContinueWith(t =>								
				{
				  logger.EndMark(traceTag);				  
				});
				return task;
			}
			
					
		}

    /// <summary>
    /// Handler for CachedGetWin32DiskPartitions
    /// </summary>    
		public CachedResponse<Win32DiskPartitionCollection> CachedGetWin32DiskPartitions( string knownETag) {
		  
			// Cached GET of win32DiskPartitions. There is no in-memory route, the caller's ETag
			// goes to the helper, and the result is the CachedResponse wrapper.
			var uriTemplate = new UriTemplate("win32DiskPartitions");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			
			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetWin32DiskPartitions()");

			CachedResponse<Win32DiskPartitionCollection> result;
			{
				result = this.ExecuteServiceCall<Win32DiskPartitionCollection>(uriTemplate.BindByName(Uri, templateParameters), "GET", knownETag);
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of CachedGetWin32DiskPartitions, with the same single mark closed by a
		/// continuation on success, fault or cancellation.
		/// </summary>
		public Task<CachedResponse<Win32DiskPartitionCollection>> StartCachedGetWin32DiskPartitions( string knownETag) {
		  
			var uriTemplate = new UriTemplate("win32DiskPartitions");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			
			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetWin32DiskPartitions()");
			
			var task = StartExecuteServiceCall<Win32DiskPartitionCollection>(uriTemplate.BindByName(Uri, templateParameters), "GET", knownETag);
			task.ContinueWith(t =>								
			{
			  logger.EndMark(traceTag);				  
			});
			return task;
			
					
		}

    /// <summary>
    /// Handler for GetOracleTnsNames
    /// </summary>    
		public StringCollection GetOracleTnsNames( string oracleHomeName) {
		  
			// The only operation here with a template variable. The name is run through
			// ParameterEncoder.Encode before being bound into the {oracleHomeName} path segment,
			// while the in-memory branch receives the raw string. BindByName throws when a
			// template variable has no value in the collection, so the Add below is required for
			// the HTTP branch.
			var uriTemplate = new UriTemplate("oracleTnsNames/{oracleHomeName}");			
			var templateParameters = new NameValueCollection();
			// The key here must be the same variable name that appears inside the braces of the
			// template, or the binding fails.
			templateParameters.Add("oracleHomeName", ParameterEncoder.Encode(oracleHomeName));
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(oracleHomeName);
			
			var serviceName = "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement";
			var methodName = "GetOracleTnsNames";

			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetOracleTnsNames()");

			StringCollection result;
			if (this.DoInMemoryCalls) {
				result = this.ExecuteInMemoryServiceCall<StringCollection>(serviceName, methodName, methodParameterValues);
			} else {
				// A GET with no body: the Oracle home name travels only in the path segment bound
				// above.
				result = this.ExecuteServiceCall<StringCollection>(uriTemplate.BindByName(Uri, templateParameters), "GET");
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of GetOracleTnsNames. The encoded name goes into the address and the raw name
		/// into the in-memory argument list, as in the blocking form.
		/// </summary>
		public Task<StringCollection> StartGetOracleTnsNames( string oracleHomeName) {
		  
			var uriTemplate = new UriTemplate("oracleTnsNames/{oracleHomeName}");			
			var templateParameters = new NameValueCollection();
			templateParameters.Add("oracleHomeName", ParameterEncoder.Encode(oracleHomeName));
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(oracleHomeName);
			
			if (this.DoInMemoryCalls) {
				var logger2 = WebPerformanceLogger.Current;
				var newGuid2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger2.StartMark(newGuid2, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetOracleTnsNames()");

				var task = StartExecuteInMemoryServiceCall<StringCollection>("Replay.Agent.Contracts.Metadata.IAgentMetadataManagement", "GetOracleTnsNames", methodParameterValues);
				task.ContinueWith(t => logger2.EndMark(newGuid2));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current;
				var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetOracleTnsNames()");
				
				var task = StartExecuteServiceCall<StringCollection>(uriTemplate.BindByName(Uri, templateParameters), "GET");
				task.ContinueWith(t =>								
				{
				  logger.EndMark(traceTag);				  
				});
				return task;
			}
			
					
		}

    /// <summary>
    /// Handler for CachedGetOracleTnsNames
    /// </summary>    
		public CachedResponse<StringCollection> CachedGetOracleTnsNames( string oracleHomeName, string knownETag) {
		  
			// Cached form with the same encoded path segment. The oracleHomeName shapes only the
			// address, while knownETag is passed to the helper. The timing label is
			// GetOracleTnsNames, shared with the uncached forms.
			var uriTemplate = new UriTemplate("oracleTnsNames/{oracleHomeName}");			
			var templateParameters = new NameValueCollection();
			templateParameters.Add("oracleHomeName", ParameterEncoder.Encode(oracleHomeName));
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(oracleHomeName);
			
			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetOracleTnsNames()");

			CachedResponse<StringCollection> result;
			{
				// There is no in-memory branch, so the raw value added to methodParameterValues
				// above is not passed to any call here.
				result = this.ExecuteServiceCall<StringCollection>(uriTemplate.BindByName(Uri, templateParameters), "GET", knownETag);
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of CachedGetOracleTnsNames. Because the tag is bound into the path, different
		/// home names produce different addresses that the helper sends separately.
		/// </summary>
		public Task<CachedResponse<StringCollection>> StartCachedGetOracleTnsNames( string oracleHomeName, string knownETag) {
		  
			var uriTemplate = new UriTemplate("oracleTnsNames/{oracleHomeName}");			
			var templateParameters = new NameValueCollection();
			templateParameters.Add("oracleHomeName", ParameterEncoder.Encode(oracleHomeName));
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(oracleHomeName);
			
			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetOracleTnsNames()");
			
			var task = StartExecuteServiceCall<StringCollection>(uriTemplate.BindByName(Uri, templateParameters), "GET", knownETag);
			task.ContinueWith(t =>								
			{
			  logger.EndMark(traceTag);				  
			});
			return task;
			
					
		}

    /// <summary>
    /// Handler for VerifyOracleInstanceCredentials
    /// </summary>    
		public bool VerifyOracleInstanceCredentials( InstanceCredentials credentials) {
		  
			// Unlike the metadata reads, this sends the InstanceCredentials body with POST to
			// oracleCredentials and expects a Boolean back. The in-memory branch returns that
			// Boolean directly from the dispatched call.
			var uriTemplate = new UriTemplate("oracleCredentials");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(credentials);
			
			var serviceName = "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement";
			var methodName = "VerifyOracleInstanceCredentials";

			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.VerifyOracleInstanceCredentials()");

			// Boolean is the same type as the bool in the signature, so the result is returned
			// without conversion.
			Boolean result;
			if (this.DoInMemoryCalls) {
				result = this.ExecuteInMemoryServiceCall<Boolean>(serviceName, methodName, methodParameterValues);
			} else {
				// The type arguments are the result type Boolean and the body type
				// InstanceCredentials, with POST instead of the PUT used for MetadataCredentials.
				result = this.ExecuteServiceCall<Boolean, InstanceCredentials>(uriTemplate.BindByName(Uri, templateParameters), credentials, "POST");
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of VerifyOracleInstanceCredentials. The Task of Boolean from either helper is
		/// returned as Task of bool without any wrapping, since the types are identical.
		/// </summary>
		public Task<bool> StartVerifyOracleInstanceCredentials( InstanceCredentials credentials) {
		  
			var uriTemplate = new UriTemplate("oracleCredentials");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(credentials);
			
			if (this.DoInMemoryCalls) {
				var logger2 = WebPerformanceLogger.Current;
				var newGuid2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger2.StartMark(newGuid2, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.VerifyOracleInstanceCredentials()");

				var task = StartExecuteInMemoryServiceCall<Boolean>("Replay.Agent.Contracts.Metadata.IAgentMetadataManagement", "VerifyOracleInstanceCredentials", methodParameterValues);
				task.ContinueWith(t => logger2.EndMark(newGuid2));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current;
				var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.VerifyOracleInstanceCredentials()");
				
				var task = StartExecuteServiceCall<Boolean, InstanceCredentials>(uriTemplate.BindByName(Uri, templateParameters), credentials, "POST");
				task.ContinueWith(t =>								
				{
				  logger.EndMark(traceTag);				  
				});
				return task;
			}
			
					
		}

    /// <summary>
    /// Handler for GetOracleMetadata
    /// </summary>    
		public OracleMetadata GetOracleMetadata( MetadataCredentials metadataCredentials) {
		  
			// Returns OracleMetadata for the given MetadataCredentials via PUT to
			// getOracleMetadata. The flow follows GetCurrent, with a different template, dispatch
			// name and result type.
			var uriTemplate = new UriTemplate("getOracleMetadata");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(metadataCredentials);
			
			var serviceName = "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement";
			var methodName = "GetOracleMetadata";

			var logger = WebPerformanceLogger.Current;
			var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetOracleMetadata()");

			OracleMetadata result;
			if (this.DoInMemoryCalls) {
				result = this.ExecuteInMemoryServiceCall<OracleMetadata>(serviceName, methodName, methodParameterValues);
			} else {
				result = this.ExecuteServiceCall<OracleMetadata, MetadataCredentials>(uriTemplate.BindByName(Uri, templateParameters), metadataCredentials, "PUT");
			}
			logger.EndMark(traceTag);
			return result;			
		}		

                        
		/// <summary>
		/// Task form of GetOracleMetadata. Either branch opens one mark before starting the work
		/// and ends it in a continuation that runs on every outcome.
		/// </summary>
		public Task<OracleMetadata> StartGetOracleMetadata( MetadataCredentials metadataCredentials) {
		  
			var uriTemplate = new UriTemplate("getOracleMetadata");			
			var templateParameters = new NameValueCollection();
			var methodParameterValues = new List<object>();

			// add in-line parameters as non-Nullable types 
			methodParameterValues.Add(metadataCredentials);
			
			if (this.DoInMemoryCalls) {
				var logger2 = WebPerformanceLogger.Current;
				var newGuid2 = logger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger2.StartMark(newGuid2, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetOracleMetadata()");

				var task = StartExecuteInMemoryServiceCall<OracleMetadata>("Replay.Agent.Contracts.Metadata.IAgentMetadataManagement", "GetOracleMetadata", methodParameterValues);
				task.ContinueWith(t => logger2.EndMark(newGuid2));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current;
				var traceTag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(traceTag, "WCF", "Replay.Agent.Contracts.Metadata.IAgentMetadataManagement.GetOracleMetadata()");
				
				// The request body is the caller's MetadataCredentials, and the response is read
				// as OracleMetadata.
				var task = StartExecuteServiceCall<OracleMetadata, MetadataCredentials>(uriTemplate.BindByName(Uri, templateParameters), metadataCredentials, "PUT");
				task.ContinueWith(t =>								
				{
				  logger.EndMark(traceTag);				  
				});
				return task;
			}
			
					
		}

	}
}
