/*
 * Client-side calls for repository cache info, cache parameters, optimization jobs and the frozen
 * flag, each reachable either in process or over HTTP. Every operation first prepares two inputs:
 * a UriTemplate route with a NameValueCollection of encoded placeholder values, and a positional
 * object list of the raw arguments. The DoInMemoryCalls flag then picks the path: in-memory
 * dispatch by contract interface name and method name with the list, or an HTTP request bound
 * against base.Uri with a fixed verb and an optional body. Every call is wrapped in a performance
 * logger mark opened with StartMark and closed with EndMark under one tag. Each operation except
 * IsRepositoryFrozen also has a Start-prefixed twin that returns a Task and closes its mark in a
 * continuation.
 */
namespace Replay.Core.Client
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Threading.Tasks;
	using System.Transactions;

	using Replay.Core.Contracts.Repositories.Caching;
	
	public partial class RepositoryManagementCoreClient : WCFClientBase.ClientBase, IRepositoryManagementCoreClient
	{
		#region IRepositoryManagementCoreClient Members

		/// <summary>
		/// Returns the cache info for one repository, through in-memory dispatch or a POST to the
		/// bound route. Both the route values and the positional list are built before the branch,
		/// although each branch uses only one of them.
		/// </summary>
		public Replay.Core.Contracts.Repositories.Caching.RepositoryCacheInfo GetRepositoryCacheInfo(string repositoryId)
		{
			// The {repositoryId} placeholder is filled by BindByName from the entry whose key is
			// "repositoryId" in the collection below, so the key and the placeholder name must
			// stay identical.
			UriTemplate template = new UriTemplate("repositories/{repositoryId}/getRepositoryCacheInfo");
			var parameters = new NameValueCollection();
			// Only the URL-bound copy is passed through ParameterEncoder.Encode; the positional
			// list below gets the raw id, so the in-memory path sees the value unencoded.
			parameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
			 
			// The in-memory call passes this list by position, so its order must follow the
			// parameter order of the contract method named in the call.
			var parameterList = new List<object>();
			parameterList.Add(repositoryId);

			if (this.DoInMemoryCalls)
			{
				// The logger is read from the static Current property at call time rather than
				// cached, so each call uses whatever logger is current then.
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				// A fresh GUID tag is created only when the current logger is a
				// WebPerformanceLoggerImplementation; otherwise the empty string is used. The same
				// tag value goes to StartMark and EndMark, which pairs the two calls for this
				// request.
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryCacheInfo()");
				try
				{
					// The interface name and method name are plain strings here, so renaming the
					// contract method without updating this string breaks only the in-memory path.
					return base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Repositories.Caching.RepositoryCacheInfo>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoryCacheInfo", parameterList);
				}
				finally
				{
					// EndMark in finally closes the mark whether the call returns or throws, so a
					// failed call still ends its timing.
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				// This branch repeats the logger setup with the same label as the in-memory
				// branch, so both dispatch modes are recorded under one method label.
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryCacheInfo()");
				try
				{
					// BindByName combines base.Uri with the encoded values to form the request
					// URI; the request is sent as POST without a body, and the result is typed as
					// RepositoryCacheInfo.
					return base.ExecuteServiceCall<Replay.Core.Contracts.Repositories.Caching.RepositoryCacheInfo>(template.BindByName(base.Uri, parameters), "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}

		/// <summary>
		/// Task-returning form of GetRepositoryCacheInfo. The mark opens before the call starts and
		/// closes when the task finishes, not when this method returns.
		/// </summary>
		public Task<Replay.Core.Contracts.Repositories.Caching.RepositoryCacheInfo> StartGetRepositoryCacheInfo(string repositoryId)
		{
			UriTemplate template = new UriTemplate("repositories/{repositoryId}/getRepositoryCacheInfo");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
			 
			var parameterList = new List<object>();
			parameterList.Add(repositoryId);

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryCacheInfo()");
				try
				{
					 // Only the start of the call happens here; the work may still be running when
					 // this method returns the task.
					 var task = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Repositories.Caching.RepositoryCacheInfo>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoryCacheInfo", parameterList);
					 // With no continuation options, this continuation runs whether the task
					 // succeeds, faults or is canceled, so the mark always closes. The caller
					 // receives the original task, not the continuation, so the caller can see
					 // completion before EndMark has run.
					 task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoryCacheInfo()");
				try
				{
					 // Same POST route as the synchronous form; the returned task yields a
					 // RepositoryCacheInfo when it completes.
					 var task = base.StartExecuteServiceCall<Replay.Core.Contracts.Repositories.Caching.RepositoryCacheInfo>(template.BindByName(base.Uri, parameters), "POST");
					 task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}

		/// <summary>
		/// Returns cache info for all repositories as one collection. The route has no
		/// placeholders, so the parameter collection stays empty and the positional list has no
		/// arguments.
		/// </summary>
		public Replay.Core.Contracts.Repositories.Caching.RepositoryCacheInfoCollection GetRepositoriesCacheInfo()
		{
			// With no placeholders in this route, BindByName needs no entries from the empty
			// collection to produce the request URI.
			UriTemplate template = new UriTemplate("repositories/getRepositoriesCacheInfo");
			var parameters = new NameValueCollection();
			 
			var parameterList = new List<object>();

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoriesCacheInfo()");
				try
				{
					// The empty list matches a contract method that takes no arguments.
					return base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Repositories.Caching.RepositoryCacheInfoCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoriesCacheInfo", parameterList);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoriesCacheInfo()");
				try
				{
					// Sent as POST without a body, even though the call only reads data.
					return base.ExecuteServiceCall<Replay.Core.Contracts.Repositories.Caching.RepositoryCacheInfoCollection>(template.BindByName(base.Uri, parameters), "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}

		/// <summary>
		/// Task form of GetRepositoriesCacheInfo. It shares the route and the empty inputs of the
		/// synchronous form, and closes its mark in the continuation.
		/// </summary>
		public Task<Replay.Core.Contracts.Repositories.Caching.RepositoryCacheInfoCollection> StartGetRepositoriesCacheInfo()
		{
			UriTemplate template = new UriTemplate("repositories/getRepositoriesCacheInfo");
			var parameters = new NameValueCollection();
			 
			var parameterList = new List<object>();

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoriesCacheInfo()");
				try
				{
					 var task = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Repositories.Caching.RepositoryCacheInfoCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositoriesCacheInfo", parameterList);
					 // The mark stays open until the task finishes in any state, including fault
					 // or cancellation.
					 task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositoriesCacheInfo()");
				try
				{
					 // The returned task yields the collection; the caller awaits this task, not
					 // the EndMark continuation.
					 var task = base.StartExecuteServiceCall<Replay.Core.Contracts.Repositories.Caching.RepositoryCacheInfoCollection>(template.BindByName(base.Uri, parameters), "POST");
					 task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}

		/// <summary>
		/// Applies new cache parameters to one repository. The id travels in the URL path, while
		/// the parameters object is sent as a PUT request body over HTTP or as a second positional
		/// argument in memory.
		/// </summary>
		public void SetRepositoryCacheParameters(string repositoryId, Replay.Core.Contracts.Repositories.Caching.RepositoryCacheParameters repositoryCacheParameters)
		{
			UriTemplate template = new UriTemplate("repositories/{repositoryId}/setRepositoryCacheParameters");
			var parameters = new NameValueCollection();
			// Only the id is bound into the route; the parameters object is never URL-encoded.
			parameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
			 
			var parameterList = new List<object>();
			parameterList.Add(repositoryId);
			// The id comes first and the parameters object second, matching the argument order of
			// the contract method.
			parameterList.Add(repositoryCacheParameters);

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetRepositoryCacheParameters()");
				try
				{
					// The non-generic overload is used because the operation returns nothing.
					base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "SetRepositoryCacheParameters", parameterList);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetRepositoryCacheParameters()");
				try
				{
					// The type argument here is the type of the request body passed next, not a
					// result type; no value is returned to the caller.
					base.ExecuteServiceCall<Replay.Core.Contracts.Repositories.Caching.RepositoryCacheParameters>(template.BindByName(base.Uri, parameters), repositoryCacheParameters, "PUT");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}

		/// <summary>
		/// Task form of SetRepositoryCacheParameters. It uses the same id route, PUT verb and
		/// request body, but does not wait for completion.
		/// </summary>
		public Task StartSetRepositoryCacheParameters(string repositoryId, Replay.Core.Contracts.Repositories.Caching.RepositoryCacheParameters repositoryCacheParameters)
		{
			UriTemplate template = new UriTemplate("repositories/{repositoryId}/setRepositoryCacheParameters");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
			 
			var parameterList = new List<object>();
			parameterList.Add(repositoryId);
			parameterList.Add(repositoryCacheParameters);

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetRepositoryCacheParameters()");
				try
				{
					 // The non-generic start method returns a plain Task, which completes with no
					 // result.
					 var task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "SetRepositoryCacheParameters", parameterList);
					 task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetRepositoryCacheParameters()");
				try
				{
					 // The generic argument again names the body type for the PUT request; the
					 // task carries no result to the caller.
					 var task = base.StartExecuteServiceCall<Replay.Core.Contracts.Repositories.Caching.RepositoryCacheParameters>(template.BindByName(base.Uri, parameters), repositoryCacheParameters, "PUT");
					 task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}

		/// <summary>
		/// Submits an optimization job request. The route has no placeholders, so the request
		/// object is the only input: it is the PUT body over HTTP and the single positional
		/// argument in memory.
		/// </summary>
		public void StartRepositoryOptimizationJob(Replay.Core.Contracts.RecoveryPoints.RepositoryOptimizationJobRequest request)
		{
			// This collection-level route differs from the per-repository route used by
			// InterruptRepositoryOptimizationJob; that method sends DELETE to
			// repositories/{repositoryId}/optimization.
			UriTemplate template = new UriTemplate("repositories/optimization");
			var parameters = new NameValueCollection();
			 
			var parameterList = new List<object>();
			parameterList.Add(request);

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.StartRepositoryOptimizationJob()");
				try
				{
					// No result is expected; success is signalled only by the absence of an
					// exception.
					base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "StartRepositoryOptimizationJob", parameterList);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.StartRepositoryOptimizationJob()");
				try
				{
					// The request object is sent as the PUT body, and the route is bound from an
					// empty parameter collection.
					base.ExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.RepositoryOptimizationJobRequest>(template.BindByName(base.Uri, parameters), request, "PUT");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}

		/// <summary>
		/// Task-returning form of StartRepositoryOptimizationJob. The name comes from adding the
		/// Start prefix, used by every asynchronous form here, to a method name that already begins
		/// with Start.
		/// </summary>
		public Task StartStartRepositoryOptimizationJob(Replay.Core.Contracts.RecoveryPoints.RepositoryOptimizationJobRequest request)
		{
			UriTemplate template = new UriTemplate("repositories/optimization");
			var parameters = new NameValueCollection();
			 
			var parameterList = new List<object>();
			parameterList.Add(request);

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.StartRepositoryOptimizationJob()");
				try
				{
					 // The returned task covers sending the request; nothing here waits for the
					 // optimization job itself to finish.
					 var task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "StartRepositoryOptimizationJob", parameterList);
					 task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.StartRepositoryOptimizationJob()");
				try
				{
					 // Same PUT route and body as the synchronous form.
					 var task = base.StartExecuteServiceCall<Replay.Core.Contracts.RecoveryPoints.RepositoryOptimizationJobRequest>(template.BindByName(base.Uri, parameters), request, "PUT");
					 task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}

		/// <summary>
		/// Asks for the optimization job on one repository to be interrupted. The HTTP path sends
		/// DELETE to the per-repository optimization route with no body, and the in-memory path
		/// passes only the id.
		/// </summary>
		public void InterruptRepositoryOptimizationJob(string repositoryId)
		{
			UriTemplate template = new UriTemplate("repositories/{repositoryId}/optimization");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
			 
			var parameterList = new List<object>();
			parameterList.Add(repositoryId);

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.InterruptRepositoryOptimizationJob()");
				try
				{
					base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "InterruptRepositoryOptimizationJob", parameterList);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.InterruptRepositoryOptimizationJob()");
				try
				{
					// This overload takes no body and no result type. The DELETE verb on this
					// route is what tells it apart from the PUT that starts a job.
					base.ExecuteServiceCall(template.BindByName(base.Uri, parameters), "DELETE");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}

		/// <summary>
		/// Task form of InterruptRepositoryOptimizationJob. It uses the same DELETE route, and the
		/// mark closes when the task ends.
		/// </summary>
		public Task StartInterruptRepositoryOptimizationJob(string repositoryId)
		{
			UriTemplate template = new UriTemplate("repositories/{repositoryId}/optimization");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
			 
			var parameterList = new List<object>();
			parameterList.Add(repositoryId);

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.InterruptRepositoryOptimizationJob()");
				try
				{
					 var task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "InterruptRepositoryOptimizationJob", parameterList);
					 task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.InterruptRepositoryOptimizationJob()");
				try
				{
					 // The task completes when the DELETE call finishes, and the continuation then
					 // closes the mark.
					 var task = base.StartExecuteServiceCall(template.BindByName(base.Uri, parameters), "DELETE");
					 task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}

		/// <summary>
		/// Sets the frozen state of a repository. The value is a string, placed in the URL path
		/// over HTTP and passed as the second positional argument in memory; no body is sent.
		/// </summary>
		public void SetRepositoryFrozen(string repositoryId, string value)
		{
			UriTemplate template = new UriTemplate("repositories/{repositoryId}/frozen/{value}");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
			// Because the value becomes a path segment, it is encoded just like the id; the
			// positional list below keeps both values raw.
			parameters.Add("value", WCFClientBase.ParameterEncoder.Encode(value));
			 
			var parameterList = new List<object>();
			parameterList.Add(repositoryId);
			// The id comes before the value, matching the order of the contract method's
			// parameters.
			parameterList.Add(value);

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetRepositoryFrozen()");
				try
				{
					base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "SetRepositoryFrozen", parameterList);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetRepositoryFrozen()");
				try
				{
					// POST to repositories/{repositoryId}/frozen/{value} with no body; the new
					// state is carried only by the URL.
					base.ExecuteServiceCall(template.BindByName(base.Uri, parameters), "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}

		/// <summary>
		/// Task form of SetRepositoryFrozen. It uses the same two encoded route values and sends
		/// POST with no body.
		/// </summary>
		public Task StartSetRepositoryFrozen(string repositoryId, string value)
		{
			UriTemplate template = new UriTemplate("repositories/{repositoryId}/frozen/{value}");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
			parameters.Add("value", WCFClientBase.ParameterEncoder.Encode(value));
			 
			var parameterList = new List<object>();
			parameterList.Add(repositoryId);
			parameterList.Add(value);

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetRepositoryFrozen()");
				try
				{
					 var task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "SetRepositoryFrozen", parameterList);
					 task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetRepositoryFrozen()");
				try
				{
					 // The task carries no result; the caller learns of failure only through the
					 // task's fault state.
					 var task = base.StartExecuteServiceCall(template.BindByName(base.Uri, parameters), "POST");
					 task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}

		/// <summary>
		/// Reads the frozen flag of one repository with GET on the frozen route without the value
		/// segment. This is the only operation here that has no Task-returning form.
		/// </summary>
		public bool IsRepositoryFrozen(string repositoryId)
		{
			UriTemplate template = new UriTemplate("repositories/{repositoryId}/frozen");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", WCFClientBase.ParameterEncoder.Encode(repositoryId));
			 
			var parameterList = new List<object>();
			parameterList.Add(repositoryId);

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepositoryFrozen()");
				try
				{
					// The in-memory result is typed directly as bool.
					return base.ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "IsRepositoryFrozen", parameterList);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.IsRepositoryFrozen()");
				try
				{
					// GET without a body; the result is typed as bool.
					return base.ExecuteServiceCall<bool>(template.BindByName(base.Uri, parameters), "GET");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}

		#endregion
	}
}
