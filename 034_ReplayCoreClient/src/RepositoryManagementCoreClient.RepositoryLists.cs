/*
 * Client-side calls that list and discover repositories, each forwarding one contract operation
 * either to an in-process service or over HTTP. Every non-cached method checks the inherited
 * DoInMemoryCalls flag. When it is set, the method hands the contract interface name, the
 * operation name and the argument list to ExecuteInMemoryServiceCall. Otherwise it binds a
 * relative UriTemplate against the client's Uri and sends the request with an HTTP verb. The Start
 * variants return the underlying Task, and the Cached variants pass a known ETag and take the HTTP
 * route only. Each call is bracketed by a StartMark/EndMark pair on the current
 * WebPerformanceLogger.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using Replay.Core.Contracts;
using Replay.Core.Contracts.Repositories;
using Replay.Profiling;
using Replay.Core.Contracts.CoreConfigurationBackupRestore;

namespace Replay.Core.Client
{
	public partial class RepositoryManagementCoreClient : WCFClientBase.ClientBase, IRepositoryManagementCoreClient
	{
		#region IRepositoryManagement

		/// <summary>
		/// Task form of the synchronous AddExistentWithIds further down, with no result value. Over
		/// HTTP the directory is POSTed as the body to repositories/addexistentwithids. When
		/// StartExecuteServiceCall gets a single type argument plus a body, that argument is the
		/// body type, not a result type.
		/// </summary>
		public Task StartAddExistentWithIds(AddRepositoriesDirectory directory)
		{
			// A template is built on each call. It has no {variables}, which is why the name/value
			// collection below stays empty.
			var uri = new UriTemplate("repositories/addexistentwithids");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			// The in-memory route receives the arguments as this list, so their order must follow
			// the contract operation's parameter order.
			@params.Add( directory );
			// The flag is read at call time, so the route follows its current value.
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				// A fresh Guid tag is made only when the current logger is a
				// WebPerformanceLoggerImplementation, so overlapping calls get distinct marks. Any
				// other logger is handed an empty tag.
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.AddExistentWithIds()");
				// The interface and the operation are named by plain strings that the compiler
				// does not check, so renaming the contract operation means updating this literal
				// too.
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "AddExistentWithIds", @params);
				// A ContinueWith without options runs on success, fault or cancellation alike, so
				// the mark is always ended. The service task itself is returned rather than the
				// continuation, so callers see its result or exception directly. EndMark may run
				// after they have already resumed.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.AddExistentWithIds()");
				// BindByName appends the literal path to this.Uri. For a base ending in
				// /core/reposManagement/ this yields
				// /core/reposManagement/repositories/addexistentwithids.
				var task = StartExecuteServiceCall<AddRepositoriesDirectory>(uri.BindByName(this.Uri, templateParameters), directory, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;	
			}
		}

		/// <summary>
		/// Sends the directory and returns the RepositoryConfigurations the service answers with.
		/// Over HTTP the directory travels as the POST body. With two type arguments,
		/// ExecuteServiceCall takes the result type first and the body type second.
		/// </summary>
		public RepositoryConfigurations GetExistent(RepositoryDirectory directory)
		{
			var uri = new UriTemplate("repositories/getexistent");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			// The directory is the only argument of the in-memory GetExistent operation.
			@params.Add( directory );
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetExistent()");
				var result = ExecuteInMemoryServiceCall<RepositoryConfigurations>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetExistent", @params);
				// EndMark follows the call directly, so the recorded span covers the whole
				// blocking call, in memory or over HTTP.
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetExistent()");
				var result = ExecuteServiceCall<RepositoryConfigurations, RepositoryDirectory>(uri.BindByName(this.Uri, templateParameters), directory, "POST");
				performanceLogger.EndMark(tag);
				return result;	
			}
		}

		/// <summary>
		/// Task form of GetExistent with the same path, POST body and operation name. The
		/// RepositoryConfigurations arrives as the Task result.
		/// </summary>
		public Task<RepositoryConfigurations> StartGetExistent(RepositoryDirectory directory)
		{
			var uri = new UriTemplate("repositories/getexistent");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			@params.Add( directory );
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetExistent()");
				var task = StartExecuteInMemoryServiceCall<RepositoryConfigurations>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetExistent", @params);
				// The lambda captures this call's own logger and tag, so concurrent
				// StartGetExistent calls each end their own mark.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetExistent()");
				var task = StartExecuteServiceCall<RepositoryConfigurations, RepositoryDirectory>(uri.BindByName(this.Uri, templateParameters), directory, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;	
			}
		}

		public RepositoryInfoCollection GetRepositories()
		{
			var uri = new UriTemplate("repositories");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositories()");
				var result = ExecuteInMemoryServiceCall<RepositoryInfoCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositories", @params);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositories()");
				// The two-argument overload (address, verb) sends no body, and its type argument
				// is the result type.
				var result = ExecuteServiceCall<RepositoryInfoCollection>(uri.BindByName(this.Uri, templateParameters), "GET");
				performanceLogger.EndMark(tag);
				return result;	
			}
		}

		/// <summary>
		/// Task form of GetRepositories. The list becomes the Task result once the GET or in-memory
		/// call completes.
		/// </summary>
		public Task<RepositoryInfoCollection> StartGetRepositories()
		{
			var uri = new UriTemplate("repositories");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositories()");
				var task = StartExecuteInMemoryServiceCall<RepositoryInfoCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetRepositories", @params);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositories()");
				var task = StartExecuteServiceCall<RepositoryInfoCollection>(uri.BindByName(this.Uri, templateParameters), "GET");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;	
			}
		}

		/// <summary>
		/// Conditional form of GetRepositories: knownETag is handed to ExecuteServiceCall, and the
		/// answer comes back wrapped in a CachedResponse rather than as a bare collection.
		/// DoInMemoryCalls is never checked, so this always goes through ExecuteServiceCall with
		/// GET, even on an in-memory client. It is profiled under the same GetRepositories mark
		/// name as the plain call.
		/// </summary>
		public WCFClientBase.CachedResponse<RepositoryInfoCollection> CachedGetRepositories(String knownETag)
		{
			var uri = new UriTemplate("repositories");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			var logger = WebPerformanceLogger.Current;
			var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositories()");
			// The ETag is passed through as given. How it is sent and what the CachedResponse
			// holds are decided by ExecuteServiceCall.
			var result = ExecuteServiceCall<RepositoryInfoCollection>(uri.BindByName(this.Uri, templateParameters), "GET", knownETag);
			logger.EndMark(tag);
			return result;	
		}

		/// <summary>
		/// Task form of CachedGetRepositories, keeping its HTTP-only route and ETag argument. The
		/// Task yields the CachedResponse.
		/// </summary>
		public Task<WCFClientBase.CachedResponse<RepositoryInfoCollection>> StartCachedGetRepositories(String knownETag)
		{
			var uri = new UriTemplate("repositories");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			var logger = WebPerformanceLogger.Current;
			var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetRepositories()");
			var task = StartExecuteServiceCall<RepositoryInfoCollection>(uri.BindByName(this.Uri, templateParameters), "GET", knownETag);
			task.ContinueWith(t => logger.EndMark(tag));
			return task;	
		}

		/// <summary>
		/// Like GetRepositories, but bound to repositoriesAll and mapped to the GetAllRepositories
		/// operation in memory. That segment is a sibling of repositories, not a sub-path of it.
		/// </summary>
		public RepositoryInfoCollection GetAllRepositories()
		{
			var uri = new UriTemplate("repositoriesAll");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetAllRepositories()");
				var result = ExecuteInMemoryServiceCall<RepositoryInfoCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetAllRepositories", @params);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetAllRepositories()");
				var result = ExecuteServiceCall<RepositoryInfoCollection>(uri.BindByName(this.Uri, templateParameters), "GET");
				performanceLogger.EndMark(tag);
				return result;	
			}
		}

		/// <summary>
		/// Task form of GetAllRepositories. Both branches hand back the service task, and the
		/// continuation only ends the mark.
		/// </summary>
		public Task<RepositoryInfoCollection> StartGetAllRepositories()
		{
			var uri = new UriTemplate("repositoriesAll");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetAllRepositories()");
				var task = StartExecuteInMemoryServiceCall<RepositoryInfoCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetAllRepositories", @params);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetAllRepositories()");
				var task = StartExecuteServiceCall<RepositoryInfoCollection>(uri.BindByName(this.Uri, templateParameters), "GET");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;	
			}
		}

		/// <summary>
		/// ETag-aware GET on repositoriesAll that bypasses the in-memory route, as the other Cached
		/// methods do. It shares the GetAllRepositories mark name.
		/// </summary>
		public WCFClientBase.CachedResponse<RepositoryInfoCollection> CachedGetAllRepositories(String knownETag)
		{
			var uri = new UriTemplate("repositoriesAll");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			var logger = WebPerformanceLogger.Current;
			var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetAllRepositories()");
			var result = ExecuteServiceCall<RepositoryInfoCollection>(uri.BindByName(this.Uri, templateParameters), "GET", knownETag);
			logger.EndMark(tag);
			return result;	
		}

		/// <summary>
		/// Task form of CachedGetAllRepositories, returning the CachedResponse through the Task.
		/// </summary>
		public Task<WCFClientBase.CachedResponse<RepositoryInfoCollection>> StartCachedGetAllRepositories(String knownETag)
		{
			var uri = new UriTemplate("repositoriesAll");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			var logger = WebPerformanceLogger.Current;
			var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetAllRepositories()");
			var task = StartExecuteServiceCall<RepositoryInfoCollection>(uri.BindByName(this.Uri, templateParameters), "GET", knownETag);
			task.ContinueWith(t => logger.EndMark(tag));
			return task;	
		}

		/// <summary>
		/// Reads the list from repositories/DvmRepositories, a sub-path of repositories whose
		/// segment is sent with the casing written here. In memory it calls GetDvmRepositories with
		/// no arguments.
		/// </summary>
		public RepositoryInfoCollection GetDvmRepositories()
		{
			var uri = new UriTemplate("repositories/DvmRepositories");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetDvmRepositories()");
				var result = ExecuteInMemoryServiceCall<RepositoryInfoCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetDvmRepositories", @params);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetDvmRepositories()");
				var result = ExecuteServiceCall<RepositoryInfoCollection>(uri.BindByName(this.Uri, templateParameters), "GET");
				performanceLogger.EndMark(tag);
				return result;	
			}
		}

		/// <summary>
		/// Task form of GetDvmRepositories with the same template and operation name.
		/// </summary>
		public Task<RepositoryInfoCollection> StartGetDvmRepositories()
		{
			var uri = new UriTemplate("repositories/DvmRepositories");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetDvmRepositories()");
				var task = StartExecuteInMemoryServiceCall<RepositoryInfoCollection>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetDvmRepositories", @params);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetDvmRepositories()");
				var task = StartExecuteServiceCall<RepositoryInfoCollection>(uri.BindByName(this.Uri, templateParameters), "GET");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;	
			}
		}

		/// <summary>
		/// Cached GET on repositories/DvmRepositories: it sends knownETag, ignores DoInMemoryCalls
		/// and logs under the GetDvmRepositories mark.
		/// </summary>
		public WCFClientBase.CachedResponse<RepositoryInfoCollection> CachedGetDvmRepositories(String knownETag)
		{
			var uri = new UriTemplate("repositories/DvmRepositories");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			var logger = WebPerformanceLogger.Current;
			var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetDvmRepositories()");
			var result = ExecuteServiceCall<RepositoryInfoCollection>(uri.BindByName(this.Uri, templateParameters), "GET", knownETag);
			logger.EndMark(tag);
			return result;	
		}

		/// <summary>
		/// Task form of CachedGetDvmRepositories. The continuation ends the mark whether the GET
		/// succeeds or fails.
		/// </summary>
		public Task<WCFClientBase.CachedResponse<RepositoryInfoCollection>> StartCachedGetDvmRepositories(String knownETag)
		{
			var uri = new UriTemplate("repositories/DvmRepositories");
			var templateParameters = new NameValueCollection();
			var @params = new List<object>();
			var logger = WebPerformanceLogger.Current;
			var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetDvmRepositories()");
			var task = StartExecuteServiceCall<RepositoryInfoCollection>(uri.BindByName(this.Uri, templateParameters), "GET", knownETag);
			task.ContinueWith(t => logger.EndMark(tag));
			return task;	
		}
		#endregion

	}

}
