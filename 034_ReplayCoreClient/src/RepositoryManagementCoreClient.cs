/*
 * Constructs the repository management client and forwards configuration, creation and
 * add-existing operations to the same service contract. The constructor fixes the base address
 * under reposManagement/ and stores the doInMemoryCalls and includeTimestampIntoRequest flags.
 * Each service operation then binds a relative template, such as config or repositories/create, to
 * that address. Each one follows the same sequence: start a WebPerformanceLogger mark, choose the
 * in-memory or HTTP route from DoInMemoryCalls, run the call and end the mark. The read uses GET,
 * the update and the additions use POST, and the creations use PUT. The Cached forms pass an ETag
 * and always take the HTTP route.
 */
using System;

namespace Replay.Core.Client
{
	public partial class RepositoryManagementCoreClient : WCFClientBase.ClientBase, IRepositoryManagementCoreClient
	{
		/// <summary>
		/// The base address is resolved against uri with standard relative-Uri rules, so the
		/// trailing slash on uri matters. A uri whose path ends in /core/ gives
		/// /core/reposManagement/, while /core without the slash has its last segment replaced and
		/// gives /reposManagement/. Every template below is bound against this address, so in the
		/// first case config ends up at /core/reposManagement/config.
		/// </summary>
		internal RepositoryManagementCoreClient(WCFClientBase.IClientAuthentication clientProxy, System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new System.Uri(uri, "reposManagement/"))
		{
			// Each non-cached operation reads this at call time to pick ExecuteInMemoryServiceCall
			// or the HTTP ExecuteServiceCall. The Cached operations ignore it.
			DoInMemoryCalls = doInMemoryCalls;
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// Hands the client's Uri property to the base class reset. It is the same address every
		/// operation binds its templates against.
		/// </summary>
		public void ResetConnection()
		{
			base.ResetConnection(Uri);
		}

		/// <summary>
		/// Reads the RepositoryServiceConfiguration with a bodyless GET on config, or in memory
		/// through the GetConfiguration operation with no arguments. Unlike StartGetConfiguration,
		/// the mark is opened once before the route is chosen, and each branch closes it before
		/// returning.
		/// </summary>
		public global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration GetConfiguration()
		{
			// config is relative to the reposManagement/ base. With no template variables, the
			// empty dataForURL leaves it unchanged when bound.
			var urlTemplate = new System.UriTemplate("config");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
			// Only a WebPerformanceLoggerImplementation gets a Guid tag. The same tag value must
			// reach EndMark, which is why both branches reuse this local.
			var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetConfiguration()");

			if (DoInMemoryCalls)
			{
				var result = ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetConfiguration", parametersForServiceMethod);
				performanceLogger.EndMark(tag);
				return result;
			}
			// Reached only when DoInMemoryCalls is false: there is no else, and the in-memory
			// branch returns early.
			var returnObject = ExecuteServiceCall<global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration >(urlTemplate.BindByName(Uri, dataForURL), "GET");
			performanceLogger.EndMark(tag);
			return returnObject;
		}

		/// <summary>
		/// Task form of GetConfiguration. The second braced block has no condition; it runs only
		/// because the in-memory branch did not return, and its braces just scope the repeated
		/// performanceLogger, tag and task names.
		/// </summary>
		public System.Threading.Tasks.Task<global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration> StartGetConfiguration()
		{
			var urlTemplate = new System.UriTemplate("config");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			// The route is decided before any mark is opened, so each branch opens and closes its
			// own mark.
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetConfiguration()");
				var task = StartExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "GetConfiguration", parametersForServiceMethod);
				// The continuation fires on any completion state, so the mark is closed even when
				// the call faults. The service task is returned, so its result and exceptions
				// reach the caller unchanged.
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });
				return task;
			}
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetConfiguration()");
				// Bound to config with no body. With one type argument and no body, that type is
				// the result type.
				var task = StartExecuteServiceCall<global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration >(urlTemplate.BindByName(Uri, dataForURL), "GET");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });
				return task;
			}
		}

		/// <summary>
		/// Sends knownETag with the GET on config and returns the CachedResponse wrapper from
		/// ExecuteServiceCall. DoInMemoryCalls is not consulted, so an in-memory client still takes
		/// the HTTP route here. The mark shares the GetConfiguration name.
		/// </summary>
		public WCFClientBase.CachedResponse<global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration > CachedGetConfiguration(string knownETag)
		{
			var urlTemplate = new System.UriTemplate("config");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
			var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetConfiguration()");
			var returnObject = ExecuteServiceCall< global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration >(urlTemplate.BindByName(Uri, dataForURL), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return returnObject;
		}

		/// <summary>
		/// Task form of CachedGetConfiguration with the same ETag argument and HTTP-only route.
		/// </summary>
		public System.Threading.Tasks.Task<WCFClientBase.CachedResponse<global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration >> StartCachedGetConfiguration(string knownETag)
		{
			var urlTemplate = new System.UriTemplate("config");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
			var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.GetConfiguration()");
			// The ETag is passed through unchanged. How it travels and what the CachedResponse
			// holds are left to StartExecuteServiceCall.
			var task = StartExecuteServiceCall<global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration >(urlTemplate.BindByName(Uri, dataForURL), "GET", knownETag);
			task.ContinueWith(t => { performanceLogger.EndMark(tag); });
			return task;
		}

		/// <summary>
		/// Pushes a configuration to the service: in memory as the sole argument of
		/// SetConfiguration, over HTTP as the POST body to config. GetConfiguration reads the same
		/// config path with GET, so only the verb separates the two requests. No reply is returned.
		/// </summary>
		public void SetConfiguration(global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration configuration)
		{
			var urlTemplate = new System.UriTemplate("config");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			parametersForServiceMethod.Add(configuration);
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetConfiguration()");
				// The untyped overload is used because the operation produces no value to read.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "SetConfiguration", parametersForServiceMethod);
				performanceLogger.EndMark(tag);
				return;
			}
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetConfiguration()");
				// With one type argument plus a body, ExecuteServiceCall takes the body type, and
				// nothing is read back.
				ExecuteServiceCall< global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration >(urlTemplate.BindByName(Uri, dataForURL), configuration, "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Task form of SetConfiguration. The returned Task completes when the in-memory or HTTP
		/// call does and carries no value.
		/// </summary>
		public System.Threading.Tasks.Task StartSetConfiguration(global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration configuration)
		{
			var urlTemplate = new System.UriTemplate("config");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			parametersForServiceMethod.Add(configuration);
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetConfiguration()");
				// The non-generic in-memory Start overload returns a plain Task, matching this
				// method's return type.
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "SetConfiguration", parametersForServiceMethod);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });
				return task;
			}
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.SetConfiguration()");
				// Here the single type argument of StartExecuteServiceCall is the body type, so
				// the returned Task carries no configuration back.
				var task = StartExecuteServiceCall< global::Replay.Core.Contracts.Repositories.RepositoryServiceConfiguration >(urlTemplate.BindByName(Uri, dataForURL), configuration, "POST");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });
				return task;
			}
		}

		/// <summary>
		/// Creates a repository with PUT on repositories, the same path GetRepositories reads with
		/// GET, and returns nothing. CreateRepository sends the same NewRepository type to
		/// repositories/create and returns a Guid instead.
		/// </summary>
		public void Create(global::Replay.Core.Contracts.Repositories.NewRepository newRepository)
		{
			var urlTemplate = new System.UriTemplate("repositories");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			// The NewRepository is the sole in-memory argument and also the HTTP body.
			parametersForServiceMethod.Add(newRepository);
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.Create()");
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "Create", parametersForServiceMethod);
				performanceLogger.EndMark(tag);
				return;
			}
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.Create()");
				// This client uses PUT for its three creation operations and POST for the
				// configuration update and the additions.
				ExecuteServiceCall< global::Replay.Core.Contracts.Repositories.NewRepository>(urlTemplate.BindByName(Uri, dataForURL), newRepository, "PUT");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Task form of Create with the same PUT to repositories and the same Create operation
		/// name.
		/// </summary>
		public System.Threading.Tasks.Task StartCreate(global::Replay.Core.Contracts.Repositories.NewRepository newRepository)
		{
			var urlTemplate = new System.UriTemplate("repositories");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			parametersForServiceMethod.Add(newRepository);
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.Create()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "Create", parametersForServiceMethod);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });
				return task;
			}
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.Create()");
				var task = StartExecuteServiceCall< global::Replay.Core.Contracts.Repositories.NewRepository>(urlTemplate.BindByName(Uri, dataForURL), newRepository, "PUT");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });
				return task;
			}
		}

		/// <summary>
		/// Creates a repository and returns the Guid the service answers with. As in
		/// GetConfiguration, the mark is opened before the route is chosen and closed by whichever
		/// branch returns.
		/// </summary>
		public global::System.Guid CreateRepository(global::Replay.Core.Contracts.Repositories.NewRepository newRepository)
		{
			var urlTemplate = new System.UriTemplate("repositories/create");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			parametersForServiceMethod.Add(newRepository);
			var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
			var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CreateRepository()");

			if (DoInMemoryCalls)
			{
				// The generic in-memory overload unwraps the Guid result.
				var result = ExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "CreateRepository", parametersForServiceMethod);
				performanceLogger.EndMark(tag);
				return result;
			}
			// The two type arguments are result then body: a Guid comes back, and the
			// NewRepository goes out as the PUT body to repositories/create.
			var returnObject = ExecuteServiceCall< global::System.Guid, global::Replay.Core.Contracts.Repositories.NewRepository>(urlTemplate.BindByName(Uri, dataForURL), newRepository, "PUT");
			performanceLogger.EndMark(tag);
			return returnObject;
		}

		/// <summary>
		/// Task form of CreateRepository. The Guid arrives as the Task result straight from the
		/// service task, because the logging continuation is not what is returned.
		/// </summary>
		public System.Threading.Tasks.Task<global::System.Guid> StartCreateRepository(global::Replay.Core.Contracts.Repositories.NewRepository newRepository)
		{
			var urlTemplate = new System.UriTemplate("repositories/create");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			parametersForServiceMethod.Add(newRepository);
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CreateRepository()");
				var task = StartExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "CreateRepository", parametersForServiceMethod);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });
				return task;
			}
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CreateRepository()");
				var task = StartExecuteServiceCall< global::System.Guid, global::Replay.Core.Contracts.Repositories.NewRepository>(urlTemplate.BindByName(Uri, dataForURL), newRepository, "PUT");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });
				return task;
			}
		}

		/// <summary>
		/// Same pattern as CreateRepository, with a NewNasRepository body, the
		/// repositories/createnas path and the CreateNasRepository operation name. It returns the
		/// Guid from the service.
		/// </summary>
		public global::System.Guid CreateNasRepository(global::Replay.Core.Contracts.Repositories.NewNasRepository newNasRepository)
		{
			var urlTemplate = new System.UriTemplate("repositories/createnas");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			parametersForServiceMethod.Add(newNasRepository);
			var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
			var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CreateNasRepository()");

			if (DoInMemoryCalls)
			{
				var result = ExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "CreateNasRepository", parametersForServiceMethod);
				performanceLogger.EndMark(tag);
				return result;
			}
			// Result type Guid first, body type NewNasRepository second, sent with PUT.
			var returnObject = ExecuteServiceCall< global::System.Guid, global::Replay.Core.Contracts.Repositories.NewNasRepository>(urlTemplate.BindByName(Uri, dataForURL), newNasRepository, "PUT");
			performanceLogger.EndMark(tag);
			return returnObject;
		}

		/// <summary>
		/// Task form of CreateNasRepository. The continuation only ends the mark and never touches
		/// the Guid result.
		/// </summary>
		public System.Threading.Tasks.Task<global::System.Guid> StartCreateNasRepository(global::Replay.Core.Contracts.Repositories.NewNasRepository newNasRepository)
		{
			var urlTemplate = new System.UriTemplate("repositories/createnas");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			parametersForServiceMethod.Add(newNasRepository);
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CreateNasRepository()");
				var task = StartExecuteInMemoryServiceCall<global::System.Guid>("Replay.Core.Contracts.Repositories.IRepositoryManagement", "CreateNasRepository", parametersForServiceMethod);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });
				return task;
			}
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.CreateNasRepository()");
				var task = StartExecuteServiceCall< global::System.Guid, global::Replay.Core.Contracts.Repositories.NewNasRepository>(urlTemplate.BindByName(Uri, dataForURL), newNasRepository, "PUT");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });
				return task;
			}
		}

		/// <summary>
		/// Sends a RepositoryConfigurations value, the type GetExistent returns, so a GetExistent
		/// result can be passed here as it is. Over HTTP it is the POST body to
		/// repositories/addexistentbyconfigurations, and nothing is read back.
		/// </summary>
		public void AddExistentByConfigurations(global::Replay.Core.Contracts.Repositories.RepositoryConfigurations configurations)
		{
			var urlTemplate = new System.UriTemplate("repositories/addexistentbyconfigurations");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			parametersForServiceMethod.Add(configurations);
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.AddExistentByConfigurations()");
				// In memory the configurations are the single argument of
				// AddExistentByConfigurations. The operation name string must match the contract
				// exactly.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "AddExistentByConfigurations", parametersForServiceMethod);
				performanceLogger.EndMark(tag);
				return;
			}
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.AddExistentByConfigurations()");
				// POST with the configurations as the body; the single type argument is the body
				// type.
				ExecuteServiceCall< global::Replay.Core.Contracts.Repositories.RepositoryConfigurations>(urlTemplate.BindByName(Uri, dataForURL), configurations, "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Task form of AddExistentByConfigurations with the same body, verb and path.
		/// </summary>
		public System.Threading.Tasks.Task StartAddExistentByConfigurations(global::Replay.Core.Contracts.Repositories.RepositoryConfigurations configurations)
		{
			var urlTemplate = new System.UriTemplate("repositories/addexistentbyconfigurations");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			parametersForServiceMethod.Add(configurations);
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.AddExistentByConfigurations()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "AddExistentByConfigurations", parametersForServiceMethod);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });
				return task;
			}
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.AddExistentByConfigurations()");
				var task = StartExecuteServiceCall< global::Replay.Core.Contracts.Repositories.RepositoryConfigurations>(urlTemplate.BindByName(Uri, dataForURL), configurations, "POST");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });
				return task;
			}
		}

		/// <summary>
		/// Blocking partner of StartAddExistentWithIds, with the same AddRepositoriesDirectory
		/// argument, POST verb, repositories/addexistentwithids path and operation name. It returns
		/// only after the call completes.
		/// </summary>
		public void AddExistentWithIds(global::Replay.Core.Contracts.Repositories.AddRepositoriesDirectory directory)
		{
			var urlTemplate = new System.UriTemplate("repositories/addexistentwithids");
			var dataForURL = new System.Collections.Specialized.NameValueCollection();
			var parametersForServiceMethod = new System.Collections.Generic.List<object>();
			parametersForServiceMethod.Add(directory);
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.AddExistentWithIds()");
				// The untyped in-memory overload is used because AddExistentWithIds returns
				// nothing.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Repositories.IRepositoryManagement", "AddExistentWithIds", parametersForServiceMethod);
				performanceLogger.EndMark(tag);
				return;
			}
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Repositories.IRepositoryManagement.AddExistentWithIds()");
				// EndMark is reached after ExecuteServiceCall returns, so the span covers the full
				// blocking POST.
				ExecuteServiceCall< global::Replay.Core.Contracts.Repositories.AddRepositoriesDirectory>(urlTemplate.BindByName(Uri, dataForURL), directory, "POST");
				performanceLogger.EndMark(tag);
			}
		}

	}
}
