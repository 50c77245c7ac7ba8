/*
 * Forwards appliance-management operations to a service, either in-process or over HTTP. The
 * operations are storage provisioning, repository creation and expansion, request validation, and
 * licensed-space, health and capacity queries. The blocking and Start methods pick the route on
 * each call from the DoInMemoryCalls flag set in the constructor. Each operation has a blocking
 * method and a Start variant that returns a Task, and the two parameterless queries also have
 * Cached variants that take a known ETag and go over HTTP only. Each operation builds a relative
 * UriTemplate, binds it against the base Uri ending in appliance/, and brackets the call with
 * StartMark/EndMark on the current WebPerformanceLogger. Operations with a request send it as a
 * POST body, and the queries without one use GET.
 */
using System;
using System.Collections.Generic;
using Replay.Core.Contracts.Appliance;
using Replay.Core.Contracts.Appliance.Health;
using Replay.Core.Contracts.Appliance.Jobs;
using Replay.Core.Contracts.Appliance.Physical;

namespace Replay.Core.Client
{
	/// <summary>
	/// A client for accessing Replay.Core.Contracts.Appliance.IApplianceManagement via WCF
	/// </summary>
	public class ApplianceManagementCoreClient : WCFClientBase.ClientBase, IApplianceManagementCoreClient
	{
		internal ApplianceManagementCoreClient(WCFClientBase.IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "appliance/"))
		{
			// Every blocking and Start method reads this on each call to choose the route; the
			// Cached methods never read it.
			DoInMemoryCalls = doInMemoryCalls;
			// Stored on the base; none of the methods here read it themselves.
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}
      
		/// <summary>Resets the connection</summary>
		public void ResetConnection()
		{
			// Passes the resolved appliance/ address, not the uri given to the constructor, so the
			// reset targets the same endpoint the operation methods bind their templates against.
			ResetConnection(base.Uri);
		} 
              
		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.StartStorageProvisioningJob(Replay.Core.Contracts.Appliance.Jobs.StorageProvisioningJobRequest)"/>
		/// </summary>
		public Guid StartStorageProvisioningJob(Replay.Core.Contracts.Appliance.Jobs.StorageProvisioningJobRequest request)
		{
			var uriTemplate = new System.UriTemplate("provisioning/provisionstorage");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			// Argument list for the in-memory route, in the contract method's parameter order. The
			// HTTP route ignores this list and sends request as the body instead.
			var requestParameters = new List<object>();
			requestParameters.Add(request);

			// In-memory dispatch names the target by interface and method name strings; otherwise
			// the call goes over HTTP to the bound address. Both routes carry the same request and
			// the same Guid result type.
			if (DoInMemoryCalls)
			{
                // Current is read per call rather than cached in a field, so each call logs to
                // whichever logger is current at that moment.
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                // A fresh GUID tag is made only when the current logger is the concrete
                // WebPerformanceLoggerImplementation, and any other logger gets an empty tag.
                // EndMark receives this same value so that the start and end marks pair up.
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The "WCF" category and the contract method's full name label the mark. The label
                // is identical on both branches, so the measurement does not record which route
                // was taken.
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.StartStorageProvisioningJob()");
                
                // Blocks until the in-process call returns, and passes its Guid result back
                // unchanged.
                var returnValue = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Appliance.IApplianceManagement", "StartStorageProvisioningJob", requestParameters);
                
                // Called only after the call has returned, so the mark spans the whole round trip.
                performanceLogger.EndMark(loggingTag);
				return returnValue;
			}
            else
			{
                // Same logger setup as the in-memory branch; each branch fetches Current and makes
                // its own tag.
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.StartStorageProvisioningJob()");
                
                // POST with request as the body. The first type argument is the reply type (Guid)
                // and the second is the body type.
                var returnValue =  ExecuteServiceCall<Guid, StorageProvisioningJobRequest>(uriTemplate.BindByName(base.Uri, parameters), request, "POST");
                
                performanceLogger.EndMark(loggingTag);
				return returnValue;
			}
		}
      
		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.StartStorageProvisioningJob(Replay.Core.Contracts.Appliance.Jobs.StorageProvisioningJobRequest)"/>
		/// </summary>
		public System.Threading.Tasks.Task<Guid> StartStartStorageProvisioningJob(Replay.Core.Contracts.Appliance.Jobs.StorageProvisioningJobRequest request)
		{
			// Same address and request as the blocking version; only the way the result is
			// delivered differs.
			var uriTemplate = new System.UriTemplate("provisioning/provisionstorage");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
			requestParameters.Add(request);

			// Same routing rule as the blocking method. The choice is made once, when the task is
			// started, not when it completes.
			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The mark opens before the task starts, so it covers queuing as well as
                // execution.
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.StartStorageProvisioningJob()");
                // Starts the in-process call and returns immediately with its Task<Guid>.
                var task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Appliance.IApplianceManagement", "StartStorageProvisioningJob", requestParameters);
				// The continuation is attached but not returned, so the caller receives the
				// original task and may resume before EndMark has run. ContinueWith without
				// options fires whether the task succeeds, faults or is canceled, so the mark is
				// closed in all three cases.
				task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				// Returning the original task means its Guid result or exception reaches the
				// caller directly, not wrapped by the continuation.
				return task;
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.StartStorageProvisioningJob()");
				// The same POST as the blocking path, started without waiting for the reply.
				var task = StartExecuteServiceCall<Guid, StorageProvisioningJobRequest>(uriTemplate.BindByName(base.Uri, parameters), request, "POST");
                // The lambda captures performanceLogger and loggingTag, so the mark is closed on
                // the logger that opened it even if Current changes before completion.
                task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				// The caller observes the service task itself; the EndMark continuation runs
				// independently of it.
				return task;
			}
		}

		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.CreateApplianceRepository(Replay.Core.Contracts.Appliance.CreateApplianceRepositoryRequest)"/>
		/// </summary>
		public void CreateApplianceRepository(Replay.Core.Contracts.Appliance.CreateApplianceRepositoryRequest request)
		{
			// Posts to provisioning/createappliancerepository. The contract method returns
			// nothing, so the untyped overloads are used below.
			var uriTemplate = new System.UriTemplate("provisioning/createappliancerepository");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
			// The request is the only argument the in-memory dispatcher receives.
			requestParameters.Add(request);

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.CreateApplianceRepository()");
				// The non-generic in-memory overload is used because there is no result to
				// convert.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IApplianceManagement", "CreateApplianceRepository", requestParameters);
                performanceLogger.EndMark(loggingTag);
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.CreateApplianceRepository()");
				 // The single type argument here is the body type, since there is no reply to
				 // read.
				 ExecuteServiceCall<CreateApplianceRepositoryRequest>(uriTemplate.BindByName(base.Uri, parameters), request, "POST");
                performanceLogger.EndMark(loggingTag);
			}
		}
      
		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.CreateApplianceRepository(Replay.Core.Contracts.Appliance.CreateApplianceRepositoryRequest)"/>
		/// </summary>
		public System.Threading.Tasks.Task StartCreateApplianceRepository(Replay.Core.Contracts.Appliance.CreateApplianceRepositoryRequest request)
		{
			// Same endpoint as CreateApplianceRepository; the returned Task carries only
			// completion or failure.
			var uriTemplate = new System.UriTemplate("provisioning/createappliancerepository");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
			requestParameters.Add(request);

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.CreateApplianceRepository()");
                // A non-generic Task, so completion or fault is all the caller learns.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IApplianceManagement", "CreateApplianceRepository", requestParameters);
				// EndMark runs whenever the task finishes, including on failure, because no
				// continuation options filter it.
				task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				return task;
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.CreateApplianceRepository()");
				// Starts the POST without waiting; the body type is the only type argument, as in
				// the blocking version.
				var task =  StartExecuteServiceCall<CreateApplianceRepositoryRequest>(uriTemplate.BindByName(base.Uri, parameters), request, "POST");
                task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				return task;
			}
		}

		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.ExpandApplianceRepository(Replay.Core.Contracts.Appliance.Physical.ExpandApplianceRepositoryRequest)"/>
		/// </summary>
		public void ExpandApplianceRepository(Replay.Core.Contracts.Appliance.Physical.ExpandApplianceRepositoryRequest request)
		{
			// Posts to provisioning/expandappliancerepository. The request type comes from the
			// Physical contracts namespace, unlike the other POST bodies in this class.
			var uriTemplate = new System.UriTemplate("provisioning/expandappliancerepository");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
			requestParameters.Add(request);

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.ExpandApplianceRepository()");
				// In-process dispatch by contract name, with the expand request as the sole
				// argument.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IApplianceManagement", "ExpandApplianceRepository", requestParameters);
                performanceLogger.EndMark(loggingTag);
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.ExpandApplianceRepository()");
				 // A body-only POST; nothing is read back.
				 ExecuteServiceCall<ExpandApplianceRepositoryRequest>(uriTemplate.BindByName(base.Uri, parameters), request, "POST");
                performanceLogger.EndMark(loggingTag);
			}
		}
      
		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.ExpandApplianceRepository(Replay.Core.Contracts.Appliance.Physical.ExpandApplianceRepositoryRequest)"/>
		/// </summary>
		public System.Threading.Tasks.Task StartExpandApplianceRepository(Replay.Core.Contracts.Appliance.Physical.ExpandApplianceRepositoryRequest request)
		{
			// Asynchronous counterpart of ExpandApplianceRepository with the same address and
			// body.
			var uriTemplate = new System.UriTemplate("provisioning/expandappliancerepository");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
			requestParameters.Add(request);

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.ExpandApplianceRepository()");
                // Returns at once; the expand operation finishes whenever the in-process call
                // completes.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IApplianceManagement", "ExpandApplianceRepository", requestParameters);
				// The tag captured here is the one passed to StartMark, so overlapping calls each
				// close their own mark when the logger issued GUID tags.
				task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				return task;
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.ExpandApplianceRepository()");
				// Starts the POST and hands back the untyped task.
				var task =  StartExecuteServiceCall<ExpandApplianceRepositoryRequest>(uriTemplate.BindByName(base.Uri, parameters), request, "POST");
                task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				return task;
			}
		}

		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.ValidateStorageProvisioningJobRequest(Replay.Core.Contracts.Appliance.Jobs.StorageProvisioningJobRequest)"/>
		/// </summary>
		public void ValidateStorageProvisioningJobRequest(Replay.Core.Contracts.Appliance.Jobs.StorageProvisioningJobRequest request)
		{
			// Takes the same StorageProvisioningJobRequest as StartStorageProvisioningJob but
			// posts it to its own endpoint and returns nothing.
			var uriTemplate = new System.UriTemplate("provisioning/validateprovisionrequest");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
			requestParameters.Add(request);

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.ValidateStorageProvisioningJobRequest()");
				// The contract method name string differs from the URI path; the in-memory route
				// relies on the name, the HTTP route on the path.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IApplianceManagement", "ValidateStorageProvisioningJobRequest", requestParameters);
                performanceLogger.EndMark(loggingTag);
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.ValidateStorageProvisioningJobRequest()");
				 // The body type is StorageProvisioningJobRequest; no reply type is given because
				 // nothing is returned.
				 ExecuteServiceCall<StorageProvisioningJobRequest>(uriTemplate.BindByName(base.Uri, parameters), request, "POST");
                performanceLogger.EndMark(loggingTag);
			}
		}
      
		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.ValidateStorageProvisioningJobRequest(Replay.Core.Contracts.Appliance.Jobs.StorageProvisioningJobRequest)"/>
		/// </summary>
		public System.Threading.Tasks.Task StartValidateStorageProvisioningJobRequest(Replay.Core.Contracts.Appliance.Jobs.StorageProvisioningJobRequest request)
		{
			// Asynchronous counterpart of the validation call, with the same address and body.
			var uriTemplate = new System.UriTemplate("provisioning/validateprovisionrequest");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
			requestParameters.Add(request);

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.ValidateStorageProvisioningJobRequest()");
                // Starts the in-process validation; the caller learns only completion or fault.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IApplianceManagement", "ValidateStorageProvisioningJobRequest", requestParameters);
				task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				return task;
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.ValidateStorageProvisioningJobRequest()");
				// Starts the validation POST without waiting.
				var task =  StartExecuteServiceCall<StorageProvisioningJobRequest>(uriTemplate.BindByName(base.Uri, parameters), request, "POST");
                task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				// The caller's await resumes on this task, independently of the EndMark
				// continuation.
				return task;
			}
		}
              
		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.GetUnusedRepositoryLicensedSpace"/>
		/// </summary>
		public ulong GetUnusedRepositoryLicensedSpace()
		{
			// This path sits directly under appliance/, not under provisioning/, and it is bound
			// and sent in this exact casing.
			var uriTemplate = new System.UriTemplate("getUnusedRepositoryLicensedSpace");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			// Left empty because the contract method takes no arguments, so the in-memory call
			// receives an empty list.
			var requestParameters = new List<object>();

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetUnusedRepositoryLicensedSpace()");
                
                // Reads the in-process result as an unsigned 64-bit value.
                var returnValue = ExecuteInMemoryServiceCall<ulong>("Replay.Core.Contracts.Appliance.IApplianceManagement", "GetUnusedRepositoryLicensedSpace", requestParameters);
                
                performanceLogger.EndMark(loggingTag);
				return returnValue;
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetUnusedRepositoryLicensedSpace()");
                
                // A GET with no body. The reply is read as a ulong, and the empty parameters
                // collection adds nothing to the path.
                var returnValue =  ExecuteServiceCall<ulong>(uriTemplate.BindByName(base.Uri, parameters), "GET");
                
                performanceLogger.EndMark(loggingTag);
				return returnValue;
			}
		}
      
		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.GetUnusedRepositoryLicensedSpace"/>
		/// </summary>
		public System.Threading.Tasks.Task<ulong> StartGetUnusedRepositoryLicensedSpace()
		{
			// Asynchronous counterpart with the same GET address.
			var uriTemplate = new System.UriTemplate("getUnusedRepositoryLicensedSpace");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetUnusedRepositoryLicensedSpace()");
                // Starts the parameterless in-process query; the Task<ulong> carries the value
                // once it completes.
                var task = StartExecuteInMemoryServiceCall<ulong>("Replay.Core.Contracts.Appliance.IApplianceManagement", "GetUnusedRepositoryLicensedSpace", requestParameters);
				task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				return task;
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetUnusedRepositoryLicensedSpace()");
				// The GET is started without waiting; no body is attached.
				var task = StartExecuteServiceCall<ulong>(uriTemplate.BindByName(base.Uri, parameters), "GET");
                // Closes the mark whenever the GET task finishes, successfully or not.
                task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				return task;
			}
		}
              
		/// <summary>
		/// CacheableMethod
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.GetUnusedRepositoryLicensedSpace"/>
		/// </summary>
		public WCFClientBase.CachedResponse<ulong> CachedGetUnusedRepositoryLicensedSpace(string knownETag)
		{
			// Unlike the plain variants, this method has no DoInMemoryCalls branch: it always goes
			// over HTTP, even when the client was built for in-memory calls.
			var uriTemplate = new System.UriTemplate("getUnusedRepositoryLicensedSpace");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
            // Logs under the same label as the uncached query, so cached and uncached calls share
            // one measurement name.
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetUnusedRepositoryLicensedSpace()");
            
            // knownETag is handed to the base call together with the GET. The result is a
            // CachedResponse<ulong> wrapper rather than the bare value.
            var returnValue =  ExecuteServiceCall<ulong>(uriTemplate.BindByName(base.Uri, parameters), "GET", knownETag);
            
            performanceLogger.EndMark(loggingTag);
			return returnValue;
		}
      
		/// <summary>
		/// CacheableMethod
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.GetUnusedRepositoryLicensedSpace"/>
		/// </summary>
		public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<ulong>> StartCachedGetUnusedRepositoryLicensedSpace(string knownETag)
		{
			// Asynchronous form of the cached query; it also bypasses the in-memory route.
			var uriTemplate = new System.UriTemplate("getUnusedRepositoryLicensedSpace");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetUnusedRepositoryLicensedSpace()");
            // The task's result is the CachedResponse wrapper, produced from the same GET and ETag
            // as the blocking form.
            var task = StartExecuteServiceCall<ulong>(uriTemplate.BindByName(base.Uri, parameters), "GET", knownETag);
            // EndMark runs after the HTTP task settles in any state, and the caller gets the
            // original task.
            task.ContinueWith(t => 
                              { 
                                  performanceLogger.EndMark(loggingTag);
                                  return;
                              });
            
			return task;
		}
              
		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.GetApplianceHealthStatus"/>
		/// </summary>
		public Replay.Core.Contracts.Appliance.Health.ApplianceHealthStatus GetApplianceHealthStatus()
		{
			// The health endpoint sits directly under appliance/; the contract method takes no
			// arguments.
			var uriTemplate = new System.UriTemplate("appliancehealth");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetApplianceHealthStatus()");
                
                // The in-process call returns the status object typed as ApplianceHealthStatus.
                var returnValue = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Appliance.Health.ApplianceHealthStatus>("Replay.Core.Contracts.Appliance.IApplianceManagement", "GetApplianceHealthStatus", requestParameters);
                
                performanceLogger.EndMark(loggingTag);
				return returnValue;
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetApplianceHealthStatus()");
                
                // A GET whose reply is read as ApplianceHealthStatus.
                var returnValue =  ExecuteServiceCall<Replay.Core.Contracts.Appliance.Health.ApplianceHealthStatus>(uriTemplate.BindByName(base.Uri, parameters), "GET");
                
                performanceLogger.EndMark(loggingTag);
				return returnValue;
			}
		}
      
		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.GetApplianceHealthStatus"/>
		/// </summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Appliance.Health.ApplianceHealthStatus> StartGetApplianceHealthStatus()
		{
			// Asynchronous counterpart of GetApplianceHealthStatus with the same GET address.
			var uriTemplate = new System.UriTemplate("appliancehealth");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetApplianceHealthStatus()");
                // Starts the in-process health query; the task yields the status object.
                var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Appliance.Health.ApplianceHealthStatus>("Replay.Core.Contracts.Appliance.IApplianceManagement", "GetApplianceHealthStatus", requestParameters);
				task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				return task;
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetApplianceHealthStatus()");
				// Starts the health GET without waiting.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Appliance.Health.ApplianceHealthStatus>(uriTemplate.BindByName(base.Uri, parameters), "GET");
                task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				return task;
			}
		}
              
		/// <summary>
		/// CacheableMethod
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.GetApplianceHealthStatus"/>
		/// </summary>
		public WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.Health.ApplianceHealthStatus> CachedGetApplianceHealthStatus(string knownETag)
		{
			// Cached health query: HTTP only, with no in-memory branch.
			var uriTemplate = new System.UriTemplate("appliancehealth");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetApplianceHealthStatus()");
            
            // The same GET as the uncached form, plus the caller's ETag. The wrapper type lets the
            // base return something other than a plain status.
            var returnValue =  ExecuteServiceCall<Replay.Core.Contracts.Appliance.Health.ApplianceHealthStatus>(uriTemplate.BindByName(base.Uri, parameters), "GET", knownETag);
            
            performanceLogger.EndMark(loggingTag);
			return returnValue;
		}
      
		/// <summary>
		/// CacheableMethod
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.GetApplianceHealthStatus"/>
		/// </summary>
		public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.Health.ApplianceHealthStatus>> StartCachedGetApplianceHealthStatus(string knownETag)
		{
			// Asynchronous cached health query, also HTTP only.
			var uriTemplate = new System.UriTemplate("appliancehealth");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
            var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetApplianceHealthStatus()");
            // The task result is a CachedResponse wrapping ApplianceHealthStatus.
            var task = StartExecuteServiceCall<Replay.Core.Contracts.Appliance.Health.ApplianceHealthStatus>(uriTemplate.BindByName(base.Uri, parameters), "GET", knownETag);
            // The continuation closes the mark whatever the outcome, but the caller's await may
            // finish before it does.
            task.ContinueWith(t => 
                              { 
                                  performanceLogger.EndMark(loggingTag);
                                  return;
                              });
            
			return task;
		}
              
		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.GetEstimatedRepositoryCapacity(Replay.Core.Contracts.Appliance.EstimateRepositoryCapacityRequestBase)"/>
		/// </summary>
		public ulong GetEstimatedRepositoryCapacity(Replay.Core.Contracts.Appliance.EstimateRepositoryCapacityRequestBase request)
		{
			// Posts to provisioning/estimatedrepositorycapacity. The parameter is typed as
			// EstimateRepositoryCapacityRequestBase, which is also the body type given to the HTTP
			// call.
			var uriTemplate = new System.UriTemplate("provisioning/estimatedrepositorycapacity");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
			requestParameters.Add(request);

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetEstimatedRepositoryCapacity()");
                
                // The estimate comes back as a ulong from the in-process call.
                var returnValue = ExecuteInMemoryServiceCall<ulong>("Replay.Core.Contracts.Appliance.IApplianceManagement", "GetEstimatedRepositoryCapacity", requestParameters);
                
                performanceLogger.EndMark(loggingTag);
				return returnValue;
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetEstimatedRepositoryCapacity()");
                
                // POST with the request body. The reply type is ulong and the body type is the
                // base request class.
                var returnValue =  ExecuteServiceCall<ulong, EstimateRepositoryCapacityRequestBase>(uriTemplate.BindByName(base.Uri, parameters), request, "POST");
                
                performanceLogger.EndMark(loggingTag);
				return returnValue;
			}
		}
      
		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.GetEstimatedRepositoryCapacity(Replay.Core.Contracts.Appliance.EstimateRepositoryCapacityRequestBase)"/>
		/// </summary>
		public System.Threading.Tasks.Task<ulong> StartGetEstimatedRepositoryCapacity(Replay.Core.Contracts.Appliance.EstimateRepositoryCapacityRequestBase request)
		{
			// Asynchronous counterpart of the capacity estimate, with the same address and body.
			var uriTemplate = new System.UriTemplate("provisioning/estimatedrepositorycapacity");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
			requestParameters.Add(request);

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetEstimatedRepositoryCapacity()");
                // Starts the in-process estimate; the Task<ulong> carries the number once it
                // completes.
                var task = StartExecuteInMemoryServiceCall<ulong>("Replay.Core.Contracts.Appliance.IApplianceManagement", "GetEstimatedRepositoryCapacity", requestParameters);
				task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				return task;
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetEstimatedRepositoryCapacity()");
				// Starts the estimate POST without waiting.
				var task = StartExecuteServiceCall<ulong, EstimateRepositoryCapacityRequestBase>(uriTemplate.BindByName(base.Uri, parameters), request, "POST");
                task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				return task;
			}
		}

		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.GetEstimatedRepositoryExpandSize(Replay.Core.Contracts.Appliance.EstimateRepositoryCapacityRequestBase)"/>
		/// </summary>
		public ulong GetEstimatedRepositoryExpandSize(Replay.Core.Contracts.Appliance.EstimateRepositoryCapacityRequestBase request)
		{
			// Takes the same request type as the capacity estimate, but posts it to
			// provisioning/estimatedrepositoryexpandsize and dispatches to a different contract
			// method.
			var uriTemplate = new System.UriTemplate("provisioning/estimatedrepositoryexpandsize");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
			requestParameters.Add(request);

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetEstimatedRepositoryExpandSize()");
                
                // In-process dispatch to GetEstimatedRepositoryExpandSize; the ulong result is
                // returned as is.
                var returnValue = ExecuteInMemoryServiceCall<ulong>("Replay.Core.Contracts.Appliance.IApplianceManagement", "GetEstimatedRepositoryExpandSize", requestParameters);
                
                performanceLogger.EndMark(loggingTag);
				return returnValue;
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetEstimatedRepositoryExpandSize()");
                
                // Same reply and body types as the capacity estimate; only the bound path differs.
                var returnValue =  ExecuteServiceCall<ulong, EstimateRepositoryCapacityRequestBase>(uriTemplate.BindByName(base.Uri, parameters), request, "POST");
                
                performanceLogger.EndMark(loggingTag);
				return returnValue;
			}
		}
      
		/// <summary>
		/// For details, see <see cref="Replay.Core.Contracts.Appliance.IApplianceManagement.GetEstimatedRepositoryExpandSize(Replay.Core.Contracts.Appliance.EstimateRepositoryCapacityRequestBase)"/>
		/// </summary>
		public System.Threading.Tasks.Task<ulong> StartGetEstimatedRepositoryExpandSize(Replay.Core.Contracts.Appliance.EstimateRepositoryCapacityRequestBase request)
		{
			// Asynchronous counterpart of the expand-size estimate.
			var uriTemplate = new System.UriTemplate("provisioning/estimatedrepositoryexpandsize");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var requestParameters = new List<object>();
			requestParameters.Add(request);

			if (DoInMemoryCalls)
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetEstimatedRepositoryExpandSize()");
                // Starts the in-process expand-size estimate and returns its Task<ulong>.
                var task = StartExecuteInMemoryServiceCall<ulong>("Replay.Core.Contracts.Appliance.IApplianceManagement", "GetEstimatedRepositoryExpandSize", requestParameters);
				task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				return task;
			}
            else
			{
                var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                var loggingTag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(loggingTag, "WCF", "Replay.Core.Contracts.Appliance.IApplianceManagement.GetEstimatedRepositoryExpandSize()");
				// Starts the expand-size POST with the request as the body.
				var task = StartExecuteServiceCall<ulong, EstimateRepositoryCapacityRequestBase>(uriTemplate.BindByName(base.Uri, parameters), request, "POST");
                task.ContinueWith(t => 
                                  { 
                                      performanceLogger.EndMark(loggingTag);
                                      return;
                                  });
                
				// As in every Start method, the returned task is the service task, not the logging
				// continuation.
				return task;
			}
		}
	}
}
