/*
 * Client-side proxy for a remote disk-management service rooted at the "vddk/" path. Each public
 * operation turns its arguments into a relative URI template plus an ordered list of raw values.
 * It then either runs the operation in-process by contract and method name, or sends an HTTP
 * request through helpers inherited from ClientBase. DoInMemoryCalls, set by the constructor,
 * picks between those two routes in every operation that checks it. Each service operation exists
 * as a blocking method and a Start-prefixed twin returning a Task, and both bracket the work with
 * StartMark and EndMark on the current WebPerformanceLogger. CachedDiskExists, Read and Write,
 * with their twins, always use HTTP; Read and Write record no marks at all.
 */
using System;
using System.Collections.Generic; // List<>
using System.Collections.Specialized; // NameValueCollection
using System.IO; // Stream
using System.Threading.Tasks; // Task<>
using Microsoft.Http; //HttpContent
using Replay.Common.Contracts.Virtualization.VddkApi;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// <summary>
	/// Implements both the core-side and the agent-side client interfaces with one set of methods,
	/// so a caller holding either interface reaches the same request-building code. Every method
	/// builds its template, variable collection, argument list and logging tag as locals, so no
	/// per-call data is kept between calls. The instance members they consult include Uri and
	/// DoInMemoryCalls, neither of which is declared in this class.
	/// </summary>
	public class VddkApiManagementCoreClient : ClientBase, IVddkApiManagementCoreClient, Replay.Agent.Client.IVddkApiManagementAgentClient
	{
		/// <summary>
		/// Only code in the same assembly can construct this client. The base receives the given
		/// address resolved against "vddk/" by standard Uri relative resolution, so the input's
		/// trailing slash matters. A base path of /core/ becomes /core/vddk/, while /core without
		/// the slash becomes /vddk/, because the last segment is replaced. Every template below is
		/// bound to that resulting Uri, so all operations live beneath it.
		/// </summary>
		internal VddkApiManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "vddk/"))
		{
			// Read by each operation that has an in-process route, to choose between that route
			// and an HTTP request; CachedDiskExists, Read and Write never consult it.
			DoInMemoryCalls = doInMemoryCalls;
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// Hands the base its own Uri, which already ends in vddk/. Any reset therefore applies to
		/// the same address that every request below is bound to, not to the address given to the
		/// constructor.
		/// </summary>
		public void ResetConnection()
		{
			ResetConnection(Uri);
		}
		/// <summary>
		/// Posts ConnectParameters as the request body to connect and returns the service's long
		/// result unchanged. There are no URI variables, so a base of /core/vddk/ gives
		/// /core/vddk/connect. In the in-process route the same ConnectParameters object is the
		/// single entry in the argument list.
		/// </summary>
		public long Connect(ConnectParameters connectParameters)
		{
			UriTemplate uriTemplate = new UriTemplate("connect");
			// Stays empty for this operation; binding an empty collection to a template with no
			// variables yields the template text appended to the base.
			NameValueCollection variables = new NameValueCollection();
			// Holds raw, unencoded values in parameter order; only the in-process call below reads
			// it.
			List<object> arguments = new List<object>();
			arguments.Add(connectParameters);
			// Both branches run the same logging steps and differ only in the call itself. The
			// in-process route uses the argument list and ignores the template, while the HTTP
			// route uses the bound template and the body and ignores the argument list. The same
			// split recurs in every method that checks this flag.
			if (DoInMemoryCalls)
			{
				// The logger is fetched fresh on every call rather than cached in a field, so
				// whatever WebPerformanceLogger.Current holds at call time receives the marks.
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				// A fresh GUID string becomes the tag only when the current logger is the concrete
				// WebPerformanceLoggerImplementation; for any other logger an empty tag is passed.
				// The same local tag is handed to both StartMark and EndMark of this call.
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// The label is the contract method name with parentheses, under the "WCF"
				// category. The blocking and Start variants use identical labels, so their timings
				// are not told apart by name.
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Connect()");
				// Dispatch uses two string literals, the contract's full name and the method name,
				// plus the ordered argument list. The compiler does not check these strings
				// against the contract, so renaming a contract method also requires changing this
				// literal.
				var inMemoryReturnObj = ExecuteInMemoryServiceCall<long>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Connect", arguments);
				// No try/finally surrounds the call, so if it throws, the exception reaches the
				// caller without EndMark running for this tag.
				performanceLogger.EndMark(tag);
				return inMemoryReturnObj;
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Connect()");
				// The generic arguments give the result type first and the body type second. The
				// ConnectParameters object goes as the body of a POST to the bound URL, and the
				// typed long comes back.
				var webReturnObj = ExecuteServiceCall<long, ConnectParameters>(uriTemplate.BindByName(Uri, variables), connectParameters, "POST");
				performanceLogger.EndMark(tag);
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asynchronous twin of Connect. The same request is started and its Task&lt;long&gt;
		/// returned at once, while the performance mark stays open until that task finishes.
		/// </summary>
		public Task<long> StartConnect(ConnectParameters connectParameters)
		{
			UriTemplate uriTemplate = new UriTemplate("connect");
			NameValueCollection variables = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(connectParameters);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Connect()");
				// The Start helper returns a Task<long> without waiting, so StartMark is recorded
				// before the in-process work finishes rather than around it.
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall<long>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Connect", arguments);
				// ContinueWith with no options runs after the task completes in any way, faulted
				// and cancelled included, so the mark closes once the task ends. The continuation
				// task is discarded and the original task is returned. Awaiting the result
				// therefore does not wait for EndMark, and an exception inside EndMark would not
				// reach the caller.
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Connect()");
				// Same body and verb as the blocking form; only the helper differs, returning the
				// pending request instead of its value.
				var webReturnObj = StartExecuteServiceCall<long, ConnectParameters>(uriTemplate.BindByName(Uri, variables), connectParameters, "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Extended connect: three string options travel in the query string and ConnectParameters
		/// in the POST body, and the long result is returned unchanged. For example, readOnly
		/// "true", snapshotRef "s1" and transportModes "nbd" fill the readonly, snapshotRef and
		/// transportModes slots of the query after each passes through ParameterEncoder.Encode.
		/// </summary>
		public long ConnectEx(string readOnly, string snapshotRef, string transportModes, ConnectParameters connectParameters)
		{
			// The query variable is spelled readonly, all lower case, while the C# parameter is
			// readOnly; the keys added below use the template's spelling.
			UriTemplate uriTemplate = new UriTemplate("connectEx?readonly={readonly}&snapshotRef={snapshotRef}&transportModes={transportModes}");
			NameValueCollection variables = new NameValueCollection();
			// Values are encoded before binding, so the collection holds encoded text while the
			// argument list below keeps the raw strings for the in-process route.
			variables.Add("readonly", ParameterEncoder.Encode(readOnly));
			variables.Add("snapshotRef", ParameterEncoder.Encode(snapshotRef));
			variables.Add("transportModes", ParameterEncoder.Encode(transportModes));
			List<object> arguments = new List<object>();
			// The argument list follows the method's parameter order: the three strings first,
			// then ConnectParameters last. The in-process dispatch receives them in exactly this
			// order.
			arguments.Add(readOnly);
			arguments.Add(snapshotRef);
			arguments.Add(transportModes);
			arguments.Add(connectParameters);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ConnectEx()");
				var inMemoryReturnObj = ExecuteInMemoryServiceCall<long>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"ConnectEx", arguments);
				performanceLogger.EndMark(tag);
				return inMemoryReturnObj;
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ConnectEx()");
				// Only connectParameters is sent as the body; readOnly, snapshotRef and
				// transportModes reach the service solely through the bound query string.
				var webReturnObj = ExecuteServiceCall<long, ConnectParameters>(uriTemplate.BindByName(Uri, variables), connectParameters, "POST");
				performanceLogger.EndMark(tag);
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asynchronous twin of ConnectEx with the same query string and body. The returned
		/// Task&lt;long&gt; is the request's own task, and its mark closes in a continuation.
		/// </summary>
		public Task<long> StartConnectEx(string readOnly, string snapshotRef, string transportModes, ConnectParameters connectParameters)
		{
			UriTemplate uriTemplate = new UriTemplate("connectEx?readonly={readonly}&snapshotRef={snapshotRef}&transportModes={transportModes}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("readonly", ParameterEncoder.Encode(readOnly));
			variables.Add("snapshotRef", ParameterEncoder.Encode(snapshotRef));
			variables.Add("transportModes", ParameterEncoder.Encode(transportModes));
			List<object> arguments = new List<object>();
			arguments.Add(readOnly);
			arguments.Add(snapshotRef);
			arguments.Add(transportModes);
			arguments.Add(connectParameters);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ConnectEx()");
				// The four raw arguments, three strings and the parameters object, are handed to
				// the in-process Start helper in parameter order.
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall<long>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"ConnectEx", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ConnectEx()");
				var webReturnObj = StartExecuteServiceCall<long, ConnectParameters>(uriTemplate.BindByName(Uri, variables), connectParameters, "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Posts CreateParameters to create/{path} and returns nothing. The encoded path becomes
		/// the single path variable, so path "d1" binds to create/ followed by the encoded "d1"
		/// under the base. In-process, the raw path and then the parameters object are passed, in
		/// that order.
		/// </summary>
		public void Create(string path, CreateParameters createParameters)
		{
			UriTemplate uriTemplate = new UriTemplate("create/{path}");
			NameValueCollection variables = new NameValueCollection();
			// Path is encoded before it fills a URL segment, keeping the raw form only in the
			// argument list.
			variables.Add("path", ParameterEncoder.Encode(path));
			List<object> arguments = new List<object>();
			arguments.Add(path);
			arguments.Add(createParameters);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Create()");
				ExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Create", arguments);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Create()");
				// This overload takes only a body type and no result type, matching the void
				// return; no value is taken from the reply.
				ExecuteServiceCall<CreateParameters>(uriTemplate.BindByName(Uri, variables), createParameters, "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Asynchronous twin of Create, returning a plain Task that completes when the request
		/// does. The mark closes after that, not when this method returns.
		/// </summary>
		public Task StartCreate(string path, CreateParameters createParameters)
		{
			UriTemplate uriTemplate = new UriTemplate("create/{path}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("path", ParameterEncoder.Encode(path));
			List<object> arguments = new List<object>();
			arguments.Add(path);
			arguments.Add(createParameters);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Create()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Create", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Create()");
				// The non-result Start helper mirrors the blocking overload: CreateParameters as
				// body, POST, and a Task without a value.
				var webReturnObj = StartExecuteServiceCall<CreateParameters>(uriTemplate.BindByName(Uri, variables), createParameters, "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Sends all three values in the URL with no body. The template orders them diskHandle,
		/// childPath, diskType, unlike the parameter order childPath, diskType, diskHandle. Binding
		/// is by name, so the order of the Add calls does not matter: CreateChild("c", "t", "h")
		/// yields createchild/h/c/t, each part encoded. The in-process list, by contrast, keeps the
		/// parameter order c, t, h.
		/// </summary>
		public void CreateChild(string childPath, string diskType, string diskHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("createchild/{diskHandle}/{childPath}/{diskType}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			variables.Add("childPath", ParameterEncoder.Encode(childPath));
			variables.Add("diskType", ParameterEncoder.Encode(diskType));
			List<object> arguments = new List<object>();
			// The argument order here must follow the parameter list, not the URL, because the
			// in-process dispatch has no names to match by.
			arguments.Add(childPath);
			arguments.Add(diskType);
			arguments.Add(diskHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.CreateChild()");
				ExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"CreateChild", arguments);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.CreateChild()");
				// The overload without generic arguments sends a POST with no body and takes no
				// result, since every input already sits in the URL.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Asynchronous twin of CreateChild: same URL and no body, returning the request's own Task
		/// with the mark closed in a continuation.
		/// </summary>
		public Task StartCreateChild(string childPath, string diskType, string diskHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("createchild/{diskHandle}/{childPath}/{diskType}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			variables.Add("childPath", ParameterEncoder.Encode(childPath));
			variables.Add("diskType", ParameterEncoder.Encode(diskType));
			List<object> arguments = new List<object>();
			arguments.Add(childPath);
			arguments.Add(diskType);
			arguments.Add(diskHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.CreateChild()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"CreateChild", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.CreateChild()");
				var webReturnObj = StartExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Posts to attach/{parentDiskHandle}/{childDiskHandle} with no body. Both handles are
		/// strings placed in parent-then-child order, which matches both the parameter order and
		/// the in-process argument order. Swapping the two arguments at a call site swaps them in
		/// the URL too, and nothing here checks them.
		/// </summary>
		public void Attach(string parentDiskHandle, string childDiskHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("attach/{parentDiskHandle}/{childDiskHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("parentDiskHandle", ParameterEncoder.Encode(parentDiskHandle));
			variables.Add("childDiskHandle", ParameterEncoder.Encode(childDiskHandle));
			List<object> arguments = new List<object>();
			arguments.Add(parentDiskHandle);
			arguments.Add(childDiskHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Attach()");
				ExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Attach", arguments);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Attach()");
				ExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Asynchronous twin of Attach with the same two-segment URL, returning a Task without a
		/// value.
		/// </summary>
		public Task StartAttach(string parentDiskHandle, string childDiskHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("attach/{parentDiskHandle}/{childDiskHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("parentDiskHandle", ParameterEncoder.Encode(parentDiskHandle));
			variables.Add("childDiskHandle", ParameterEncoder.Encode(childDiskHandle));
			List<object> arguments = new List<object>();
			arguments.Add(parentDiskHandle);
			arguments.Add(childDiskHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Attach()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Attach", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Attach()");
				var webReturnObj = StartExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Posts OpenDiskParameters to open and returns the service's long result. Like Connect, it
		/// has no URL variables, so the template binds to the base as is.
		/// </summary>
		public long Open(OpenDiskParameters diskParameters)
		{
			UriTemplate uriTemplate = new UriTemplate("open");
			NameValueCollection variables = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(diskParameters);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Open()");
				var inMemoryReturnObj = ExecuteInMemoryServiceCall<long>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Open", arguments);
				performanceLogger.EndMark(tag);
				return inMemoryReturnObj;
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Open()");
				// Result type long comes first and body type OpenDiskParameters second, the same
				// shape as Connect's call.
				var webReturnObj = ExecuteServiceCall<long, OpenDiskParameters>(uriTemplate.BindByName(Uri, variables), diskParameters, "POST");
				performanceLogger.EndMark(tag);
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asynchronous twin of Open, returning Task&lt;long&gt; whose completion closes the Open()
		/// mark.
		/// </summary>
		public Task<long> StartOpen(OpenDiskParameters diskParameters)
		{
			UriTemplate uriTemplate = new UriTemplate("open");
			NameValueCollection variables = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(diskParameters);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Open()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall<long>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Open", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Open()");
				var webReturnObj = StartExecuteServiceCall<long, OpenDiskParameters>(uriTemplate.BindByName(Uri, variables), diskParameters, "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asks whether a disk exists at path for a connection handle and returns the bool. Unlike
		/// most queries here it uses GET. The template puts connectionHandle before path, the
		/// reverse of the parameter order, so DiskExists("p", "c") binds to isexists/c/p while the
		/// in-process list holds p, then c.
		/// </summary>
		public bool DiskExists(string path, string connectionHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("isexists/{connectionHandle}/{path}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("connectionHandle", ParameterEncoder.Encode(connectionHandle));
			variables.Add("path", ParameterEncoder.Encode(path));
			List<object> arguments = new List<object>();
			arguments.Add(path);
			arguments.Add(connectionHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.DiskExists()");
				// The bool result is cast by the in-process helper from whatever the service
				// method returns under the DiskExists name.
				var inMemoryReturnObj = ExecuteInMemoryServiceCall<bool>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"DiskExists", arguments);
				performanceLogger.EndMark(tag);
				return inMemoryReturnObj;
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.DiskExists()");
				// GET with no body; the bool result type is the only generic argument, since
				// nothing is sent besides the URL.
				var webReturnObj = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, variables), "GET");
				performanceLogger.EndMark(tag);
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asynchronous twin of DiskExists, also using GET on the HTTP route and returning
		/// Task&lt;bool&gt;.
		/// </summary>
		public Task<bool> StartDiskExists(string path, string connectionHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("isexists/{connectionHandle}/{path}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("connectionHandle", ParameterEncoder.Encode(connectionHandle));
			variables.Add("path", ParameterEncoder.Encode(path));
			List<object> arguments = new List<object>();
			arguments.Add(path);
			arguments.Add(connectionHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.DiskExists()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall<bool>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"DiskExists", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.DiskExists()");
				var webReturnObj = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, variables), "GET");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Sends the same isexists request as DiskExists, but always over HTTP with no in-process
		/// branch, whatever DoInMemoryCalls holds. knownETag is handed to the GET helper, and the
		/// result comes back wrapped in CachedResponse&lt;bool&gt; rather than as a bare bool. Its
		/// mark uses the DiskExists() label, so cached and uncached checks share one name in the
		/// performance log.
		/// </summary>
		public CachedResponse<bool> CachedDiskExists(string path, string connectionHandle, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("isexists/{connectionHandle}/{path}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("connectionHandle", ParameterEncoder.Encode(connectionHandle));
			variables.Add("path", ParameterEncoder.Encode(path));
			List<object> arguments = new List<object>();
			arguments.Add(path);
			arguments.Add(connectionHandle);
			var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
			var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.DiskExists()");
			// The three-argument overload takes the known ETag after the verb; how it is applied
			// is decided inside the base helper.
			var cachedResponse= ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, variables), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return cachedResponse;
		}

		/// <summary>
		/// Asynchronous form of CachedDiskExists: also HTTP only, with the same URL and ETag,
		/// returning Task&lt;CachedResponse&lt;bool&gt;&gt; whose completion closes the
		/// DiskExists() mark.
		/// </summary>
		public Task<CachedResponse<bool>> StartCachedDiskExists(string path, string connectionHandle, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("isexists/{connectionHandle}/{path}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("connectionHandle", ParameterEncoder.Encode(connectionHandle));
			variables.Add("path", ParameterEncoder.Encode(path));
			List<object> arguments = new List<object>();
			arguments.Add(path);
			arguments.Add(connectionHandle);
			var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
			var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.DiskExists()");
			// The helper's Task is returned itself, not the continuation, so callers observe the
			// request's own outcome.
			var cachedResponse = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, variables), "GET", knownETag);
			cachedResponse.ContinueWith(t => performanceLogger.EndMark(tag));
			return cachedResponse;
		}

		/// <summary>
		/// Removes the disk at path for a connection handle with a body-less POST to
		/// delete/{connectionHandle}/{path}. As in DiskExists, the handle precedes the path in the
		/// URL but follows it in the parameter list, so Delete("p", "c") binds to delete/c/p. The
		/// verb here is POST, not GET.
		/// </summary>
		public void Delete(string path, string connectionHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("delete/{connectionHandle}/{path}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("connectionHandle", ParameterEncoder.Encode(connectionHandle));
			variables.Add("path", ParameterEncoder.Encode(path));
			List<object> arguments = new List<object>();
			arguments.Add(path);
			arguments.Add(connectionHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Delete()");
				ExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Delete", arguments);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Delete()");
				ExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Asynchronous twin of Delete, with the same reversed URL order and a Task without a
		/// value.
		/// </summary>
		public Task StartDelete(string path, string connectionHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("delete/{connectionHandle}/{path}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("connectionHandle", ParameterEncoder.Encode(connectionHandle));
			variables.Add("path", ParameterEncoder.Encode(path));
			List<object> arguments = new List<object>();
			arguments.Add(path);
			arguments.Add(connectionHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Delete()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Delete", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Delete()");
				var webReturnObj = StartExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Returns the metadata keys of a disk as a StringCollection. Although it only reads, the
		/// HTTP route uses POST with no body, the same verb as the writing calls. The single
		/// diskHandle variable fills getmetadatakeys/{diskHandle}.
		/// </summary>
		public Replay.Common.Contracts.CollectionDataContracts.StringCollection GetMetadataKeys(string diskHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("getmetadatakeys/{diskHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetMetadataKeys()");
				var inMemoryReturnObj = ExecuteInMemoryServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"GetMetadataKeys", arguments);
				performanceLogger.EndMark(tag);
				return inMemoryReturnObj;
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetMetadataKeys()");
				// The only generic argument is the StringCollection result type, because the
				// request carries no body.
				var webReturnObj = ExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asynchronous twin of GetMetadataKeys, returning Task&lt;StringCollection&gt; through the
		/// same body-less POST.
		/// </summary>
		public Task<Replay.Common.Contracts.CollectionDataContracts.StringCollection> StartGetMetadataKeys(string diskHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("getmetadatakeys/{diskHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetMetadataKeys()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"GetMetadataKeys", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetMetadataKeys()");
				var webReturnObj = StartExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.StringCollection>(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Returns one metadata value as a string for a key on a disk. Both diskHandle and key sit
		/// in the path, readMetadata/{diskHandle}/{key}, in parameter order, so ReadMetadata("h",
		/// "k") binds to readMetadata/h/k after encoding. The request is a body-less POST.
		/// </summary>
		public string ReadMetadata(string diskHandle, string key)
		{
			UriTemplate uriTemplate = new UriTemplate("readMetadata/{diskHandle}/{key}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			// The key is a path segment rather than a query value, so it is encoded with the same
			// ParameterEncoder as the handle before binding.
			variables.Add("key", ParameterEncoder.Encode(key));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			arguments.Add(key);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ReadMetadata()");
				var inMemoryReturnObj = ExecuteInMemoryServiceCall<string>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"ReadMetadata", arguments);
				performanceLogger.EndMark(tag);
				return inMemoryReturnObj;
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ReadMetadata()");
				var webReturnObj = ExecuteServiceCall<string>(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asynchronous twin of ReadMetadata, returning Task&lt;string&gt; with its mark closed by
		/// continuation.
		/// </summary>
		public Task<string> StartReadMetadata(string diskHandle, string key)
		{
			UriTemplate uriTemplate = new UriTemplate("readMetadata/{diskHandle}/{key}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			variables.Add("key", ParameterEncoder.Encode(key));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			arguments.Add(key);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ReadMetadata()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall<string>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"ReadMetadata", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ReadMetadata()");
				var webReturnObj = StartExecuteServiceCall<string>(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Stores metadata on a disk: the handle travels in the path writeMetadata/{diskHandle} and
		/// the VddkDiskMetadata object in the POST body. Nothing is returned. In-process, the
		/// handle and then the metadata object form the argument list.
		/// </summary>
		public void WriteMetadata(string diskHandle, VddkDiskMetadata diskMetadata)
		{
			UriTemplate uriTemplate = new UriTemplate("writeMetadata/{diskHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			arguments.Add(diskMetadata);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.WriteMetadata()");
				ExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"WriteMetadata", arguments);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.WriteMetadata()");
				// Unlike ReadMetadata, this call carries a body, so it uses the body-type overload
				// with VddkDiskMetadata and no result type.
				ExecuteServiceCall<VddkDiskMetadata>(uriTemplate.BindByName(Uri, variables), diskMetadata, "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Asynchronous twin of WriteMetadata, sending the same path and body and returning a Task
		/// without a value.
		/// </summary>
		public Task StartWriteMetadata(string diskHandle, VddkDiskMetadata diskMetadata)
		{
			UriTemplate uriTemplate = new UriTemplate("writeMetadata/{diskHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			arguments.Add(diskMetadata);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.WriteMetadata()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"WriteMetadata", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.WriteMetadata()");
				var webReturnObj = StartExecuteServiceCall<VddkDiskMetadata>(uriTemplate.BindByName(Uri, variables), diskMetadata, "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Returns a DiskInfo for a disk handle, through a body-less POST to diskInfo/{diskHandle}
		/// or the in-process GetDiskInfo call with the raw handle.
		/// </summary>
		public DiskInfo GetDiskInfo(string diskHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("diskInfo/{diskHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetDiskInfo()");
				var inMemoryReturnObj = ExecuteInMemoryServiceCall<DiskInfo>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"GetDiskInfo", arguments);
				performanceLogger.EndMark(tag);
				return inMemoryReturnObj;
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetDiskInfo()");
				var webReturnObj = ExecuteServiceCall<DiskInfo>(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asynchronous twin of GetDiskInfo, returning Task&lt;DiskInfo&gt;.
		/// </summary>
		public Task<DiskInfo> StartGetDiskInfo(string diskHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("diskInfo/{diskHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetDiskInfo()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall<DiskInfo>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"GetDiskInfo", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetDiskInfo()");
				var webReturnObj = StartExecuteServiceCall<DiskInfo>(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Posts AccessParameters to prepareforaccess and returns the service's bool. A false
		/// result reaches the caller only as the return value; this method raises nothing of its
		/// own for it.
		/// </summary>
		public bool TryPrepareForAccess(AccessParameters accessParameters)
		{
			UriTemplate uriTemplate = new UriTemplate("prepareforaccess");
			NameValueCollection variables = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(accessParameters);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.TryPrepareForAccess()");
				var inMemoryReturnObj = ExecuteInMemoryServiceCall<bool>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"TryPrepareForAccess", arguments);
				performanceLogger.EndMark(tag);
				return inMemoryReturnObj;
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.TryPrepareForAccess()");
				// Result bool and body AccessParameters; the URL has no variables, so it is the
				// base plus prepareforaccess.
				var webReturnObj = ExecuteServiceCall<bool, AccessParameters>(uriTemplate.BindByName(Uri, variables), accessParameters, "POST");
				performanceLogger.EndMark(tag);
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asynchronous twin of TryPrepareForAccess, returning Task&lt;bool&gt; from the same POST.
		/// </summary>
		public Task<bool> StartTryPrepareForAccess(AccessParameters accessParameters)
		{
			UriTemplate uriTemplate = new UriTemplate("prepareforaccess");
			NameValueCollection variables = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(accessParameters);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.TryPrepareForAccess()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall<bool>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"TryPrepareForAccess", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.TryPrepareForAccess()");
				var webReturnObj = StartExecuteServiceCall<bool, AccessParameters>(uriTemplate.BindByName(Uri, variables), accessParameters, "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Posts AccessParameters to endaccess and returns nothing. It shares its parameter type
		/// with TryPrepareForAccess, but this class keeps no per-call state and so does not track
		/// whether a prepare call came first.
		/// </summary>
		public void EndAccess(AccessParameters accessParameters)
		{
			UriTemplate uriTemplate = new UriTemplate("endaccess");
			NameValueCollection variables = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(accessParameters);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.EndAccess()");
				ExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"EndAccess", arguments);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.EndAccess()");
				// Body-only overload: AccessParameters is sent, and no typed result is read back.
				ExecuteServiceCall<AccessParameters>(uriTemplate.BindByName(Uri, variables), accessParameters, "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Asynchronous twin of EndAccess, returning a Task without a value.
		/// </summary>
		public Task StartEndAccess(AccessParameters accessParameters)
		{
			UriTemplate uriTemplate = new UriTemplate("endaccess");
			NameValueCollection variables = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(accessParameters);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.EndAccess()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"EndAccess", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.EndAccess()");
				var webReturnObj = StartExecuteServiceCall<AccessParameters>(uriTemplate.BindByName(Uri, variables), accessParameters, "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Returns a string for a disk handle from gettransportmode/{diskHandle}, using a body-less
		/// POST or the in-process GetTransportMode call.
		/// </summary>
		public string GetTransportMode(string diskHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("gettransportmode/{diskHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetTransportMode()");
				var inMemoryReturnObj = ExecuteInMemoryServiceCall<string>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"GetTransportMode", arguments);
				performanceLogger.EndMark(tag);
				return inMemoryReturnObj;
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetTransportMode()");
				var webReturnObj = ExecuteServiceCall<string>(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asynchronous twin of GetTransportMode, returning Task&lt;string&gt;.
		/// </summary>
		public Task<string> StartGetTransportMode(string diskHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("gettransportmode/{diskHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetTransportMode()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall<string>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"GetTransportMode", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetTransportMode()");
				var webReturnObj = StartExecuteServiceCall<string>(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Posts to disconnect/{connectionHandle} with no body. The handle is a string here, while
		/// Connect and ConnectEx return long; this class does no conversion between the two.
		/// </summary>
		public void Disconnect(string connectionHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("disconnect/{connectionHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("connectionHandle", ParameterEncoder.Encode(connectionHandle));
			List<object> arguments = new List<object>();
			arguments.Add(connectionHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Disconnect()");
				ExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Disconnect", arguments);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Disconnect()");
				// Every input is in the URL, so the plain overload sends a POST with neither body
				// nor result.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Asynchronous twin of Disconnect, returning a Task without a value.
		/// </summary>
		public Task StartDisconnect(string connectionHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("disconnect/{connectionHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("connectionHandle", ParameterEncoder.Encode(connectionHandle));
			List<object> arguments = new List<object>();
			arguments.Add(connectionHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Disconnect()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Disconnect", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Disconnect()");
				var webReturnObj = StartExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Combines both input styles: shouldLog, a string, fills the path cleanup/{shouldLog},
		/// while ConnectParameters goes in the POST body and a long result is returned. For
		/// example, shouldLog "true" binds to cleanup/true after encoding. In-process, the list
		/// holds shouldLog first and then the parameters.
		/// </summary>
		public long Cleanup(string shouldLog, ConnectParameters connectionParameters)
		{
			UriTemplate uriTemplate = new UriTemplate("cleanup/{shouldLog}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("shouldLog", ParameterEncoder.Encode(shouldLog));
			List<object> arguments = new List<object>();
			arguments.Add(shouldLog);
			arguments.Add(connectionParameters);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Cleanup()");
				var inMemoryReturnObj = ExecuteInMemoryServiceCall<long>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Cleanup", arguments);
				performanceLogger.EndMark(tag);
				return inMemoryReturnObj;
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Cleanup()");
				// Only the parameters object becomes the body; shouldLog reaches the HTTP service
				// through the bound path alone.
				var webReturnObj = ExecuteServiceCall<long, ConnectParameters>(uriTemplate.BindByName(Uri, variables), connectionParameters, "POST");
				performanceLogger.EndMark(tag);
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asynchronous twin of Cleanup, returning Task&lt;long&gt; with the same path variable and
		/// body.
		/// </summary>
		public Task<long> StartCleanup(string shouldLog, ConnectParameters connectionParameters)
		{
			UriTemplate uriTemplate = new UriTemplate("cleanup/{shouldLog}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("shouldLog", ParameterEncoder.Encode(shouldLog));
			List<object> arguments = new List<object>();
			arguments.Add(shouldLog);
			arguments.Add(connectionParameters);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Cleanup()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall<long>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Cleanup", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Cleanup()");
				var webReturnObj = StartExecuteServiceCall<long, ConnectParameters>(uriTemplate.BindByName(Uri, variables), connectionParameters, "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Posts to close/{diskHandle} with no body and returns nothing; in-process, the raw handle
		/// is the sole argument.
		/// </summary>
		public void Close(string diskHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("close/{diskHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Close()");
				ExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Close", arguments);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Close()");
				ExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Asynchronous twin of Close, returning a Task without a value.
		/// </summary>
		public Task StartClose(string diskHandle)
		{
			UriTemplate uriTemplate = new UriTemplate("close/{diskHandle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Close()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"Close", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.Close()");
				var webReturnObj = StartExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Sends the new port as a string in the path changePort/{newPort}. The value is neither
		/// parsed nor range-checked here, so "8080" and any other text bind the same way, for
		/// example changePort/8080 after encoding.
		/// </summary>
		public void ChangePort(string newPort)
		{
			UriTemplate uriTemplate = new UriTemplate("changePort/{newPort}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("newPort", ParameterEncoder.Encode(newPort));
			List<object> arguments = new List<object>();
			arguments.Add(newPort);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ChangePort()");
				ExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"ChangePort", arguments);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ChangePort()");
				ExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Asynchronous twin of ChangePort, returning a Task without a value.
		/// </summary>
		public Task StartChangePort(string newPort)
		{
			UriTemplate uriTemplate = new UriTemplate("changePort/{newPort}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("newPort", ParameterEncoder.Encode(newPort));
			List<object> arguments = new List<object>();
			arguments.Add(newPort);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ChangePort()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"ChangePort", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ChangePort()");
				var webReturnObj = StartExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asks whether a handle exists with a body-less POST to handleExists/{handle}, returning
		/// bool. Unlike DiskExists, which uses GET, this existence check posts.
		/// </summary>
		public bool HandleExists(string handle)
		{
			UriTemplate uriTemplate = new UriTemplate("handleExists/{handle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("handle", ParameterEncoder.Encode(handle));
			List<object> arguments = new List<object>();
			arguments.Add(handle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.HandleExists()");
				var inMemoryReturnObj = ExecuteInMemoryServiceCall<bool>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"HandleExists", arguments);
				performanceLogger.EndMark(tag);
				return inMemoryReturnObj;
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.HandleExists()");
				var webReturnObj = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asynchronous twin of HandleExists, returning Task&lt;bool&gt;.
		/// </summary>
		public Task<bool> StartHandleExists(string handle)
		{
			UriTemplate uriTemplate = new UriTemplate("handleExists/{handle}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("handle", ParameterEncoder.Encode(handle));
			List<object> arguments = new List<object>();
			arguments.Add(handle);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.HandleExists()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall<bool>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"HandleExists", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.HandleExists()");
				var webReturnObj = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Streams sector data to a disk. diskHandle, startSector and numberOfSectors all fill path
		/// segments as strings, and the HttpContent is the POST body. There is no in-process route
		/// and no performance mark, so the call always goes over HTTP. startSector "0" with
		/// numberOfSectors "8" binds to write/h/0/8 for handle "h"; this code does not compare the
		/// content length with the sector count.
		/// </summary>
		public void Write(string diskHandle, string startSector, string numberOfSectors, HttpContent content)
		{
			UriTemplate uriTemplate = new UriTemplate("write/{diskHandle}/{startSector}/{numberOfSectors}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			variables.Add("startSector", ParameterEncoder.Encode(startSector));
			variables.Add("numberOfSectors", ParameterEncoder.Encode(numberOfSectors));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			arguments.Add(startSector);
			arguments.Add(numberOfSectors);
			// The stream helper takes the content as its last argument and returns nothing here.
			// The content object is passed on as given, and this method does not dispose it.
			StreamExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST", content);
		}

		/// <summary>
		/// Asynchronous twin of Write. The helper's Task is returned directly with no continuation,
		/// since no mark was started.
		/// </summary>
		public Task StartWrite(string diskHandle, string startSector, string numberOfSectors, HttpContent content)
		{
			UriTemplate uriTemplate = new UriTemplate("write/{diskHandle}/{startSector}/{numberOfSectors}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			variables.Add("startSector", ParameterEncoder.Encode(startSector));
			variables.Add("numberOfSectors", ParameterEncoder.Encode(numberOfSectors));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			arguments.Add(startSector);
			arguments.Add(numberOfSectors);
			return StartStreamExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST", content);
		}

		/// <summary>
		/// Reads sectors as a Stream via GET on read/{diskHandle}/{startSector}/{numberOfSectors},
		/// with no in-process route and no mark. Sector values are strings placed in the path, so
		/// startSector "16" and numberOfSectors "4" give read/h/16/4 for handle "h".
		/// </summary>
		public Stream Read(string diskHandle, string startSector, string numberOfSectors)
		{
			UriTemplate uriTemplate = new UriTemplate("read/{diskHandle}/{startSector}/{numberOfSectors}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			variables.Add("startSector", ParameterEncoder.Encode(startSector));
			variables.Add("numberOfSectors", ParameterEncoder.Encode(numberOfSectors));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			arguments.Add(startSector);
			arguments.Add(numberOfSectors);
			// The stream comes straight from the helper; this method neither reads nor disposes
			// it, leaving that to the caller.
			return StreamExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "GET");
		}

		/// <summary>
		/// Asynchronous twin of Read, returning the helper's Task&lt;Stream&gt; directly, with no
		/// mark.
		/// </summary>
		public Task<Stream> StartRead(string diskHandle, string startSector, string numberOfSectors)
		{
			UriTemplate uriTemplate = new UriTemplate("read/{diskHandle}/{startSector}/{numberOfSectors}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("diskHandle", ParameterEncoder.Encode(diskHandle));
			variables.Add("startSector", ParameterEncoder.Encode(startSector));
			variables.Add("numberOfSectors", ParameterEncoder.Encode(numberOfSectors));
			List<object> arguments = new List<object>();
			arguments.Add(diskHandle);
			arguments.Add(startSector);
			arguments.Add(numberOfSectors);
			return StartStreamExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "GET");
		}

		/// <summary>
		/// Takes no input: the template has no variables and the in-process argument list stays
		/// empty, so the call is identified by its name alone. The HTTP route posts to
		/// exitApplication with no body.
		/// </summary>
		public void ExitApplication()
		{
			UriTemplate uriTemplate = new UriTemplate("exitApplication");
			NameValueCollection variables = new NameValueCollection();
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ExitApplication()");
				ExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"ExitApplication", arguments);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ExitApplication()");
				ExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Asynchronous twin of ExitApplication, returning a Task without a value and closing the
		/// mark by continuation.
		/// </summary>
		public Task StartExitApplication()
		{
			UriTemplate uriTemplate = new UriTemplate("exitApplication");
			NameValueCollection variables = new NameValueCollection();
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ExitApplication()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"ExitApplication", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.ExitApplication()");
				var webReturnObj = StartExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Posts a CloneDiskFromLocalToRemoteRequest to cloneDiskFromLocalToRemote and returns the
		/// service's string result unchanged. In-process, the request object is the single
		/// argument.
		/// </summary>
		public string CloneDiskFromLocalToRemote(CloneDiskFromLocalToRemoteRequest request)
		{
			UriTemplate uriTemplate = new UriTemplate("cloneDiskFromLocalToRemote");
			NameValueCollection variables = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(request);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.CloneDiskFromLocalToRemote()");
				var inMemoryReturnObj = ExecuteInMemoryServiceCall<string>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"CloneDiskFromLocalToRemote", arguments);
				performanceLogger.EndMark(tag);
				return inMemoryReturnObj;
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.CloneDiskFromLocalToRemote()");
				// The result type string comes first and the request type second, the same
				// result-then-body order used by Connect and Open.
				var webReturnObj = ExecuteServiceCall<string, CloneDiskFromLocalToRemoteRequest>(uriTemplate.BindByName(Uri, variables), request, "POST");
				performanceLogger.EndMark(tag);
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asynchronous twin of CloneDiskFromLocalToRemote, returning Task&lt;string&gt;.
		/// </summary>
		public Task<string> StartCloneDiskFromLocalToRemote(CloneDiskFromLocalToRemoteRequest request)
		{
			UriTemplate uriTemplate = new UriTemplate("cloneDiskFromLocalToRemote");
			NameValueCollection variables = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(request);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.CloneDiskFromLocalToRemote()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall<string>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"CloneDiskFromLocalToRemote", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.CloneDiskFromLocalToRemote()");
				var webReturnObj = StartExecuteServiceCall<string, CloneDiskFromLocalToRemoteRequest>(uriTemplate.BindByName(Uri, variables), request, "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Fetches a CloneDiskFromLocalToRemoteProgressResponse for a string id placed in
		/// getCloneDiskProgress/{id}, using a body-less POST. Nothing is cached here, so each call
		/// makes a fresh request.
		/// </summary>
		public CloneDiskFromLocalToRemoteProgressResponse GetCloneDiskProgress(string id)
		{
			UriTemplate uriTemplate = new UriTemplate("getCloneDiskProgress/{id}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("id", ParameterEncoder.Encode(id));
			List<object> arguments = new List<object>();
			arguments.Add(id);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetCloneDiskProgress()");
				var inMemoryReturnObj = ExecuteInMemoryServiceCall<CloneDiskFromLocalToRemoteProgressResponse>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"GetCloneDiskProgress", arguments);
				performanceLogger.EndMark(tag);
				return inMemoryReturnObj;
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetCloneDiskProgress()");
				var webReturnObj = ExecuteServiceCall<CloneDiskFromLocalToRemoteProgressResponse>(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
				return webReturnObj;
			}
		}

		/// <summary>
		/// Asynchronous twin of GetCloneDiskProgress, returning a Task of the progress response.
		/// </summary>
		public Task<CloneDiskFromLocalToRemoteProgressResponse> StartGetCloneDiskProgress(string id)
		{
			UriTemplate uriTemplate = new UriTemplate("getCloneDiskProgress/{id}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("id", ParameterEncoder.Encode(id));
			List<object> arguments = new List<object>();
			arguments.Add(id);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetCloneDiskProgress()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall<CloneDiskFromLocalToRemoteProgressResponse>(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"GetCloneDiskProgress", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.GetCloneDiskProgress()");
				var webReturnObj = StartExecuteServiceCall<CloneDiskFromLocalToRemoteProgressResponse>(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}

		/// <summary>
		/// Posts to cancelCloneDisk/{id} with no body and returns nothing. The id is encoded into
		/// the path by the same ParameterEncoder as in GetCloneDiskProgress, so a given id string
		/// yields the same encoded segment in both URLs.
		/// </summary>
		public void CancelCloneDisk(string id)
		{
			UriTemplate uriTemplate = new UriTemplate("cancelCloneDisk/{id}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("id", ParameterEncoder.Encode(id));
			List<object> arguments = new List<object>();
			arguments.Add(id);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.CancelCloneDisk()");
				ExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"CancelCloneDisk", arguments);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.CancelCloneDisk()");
				ExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Asynchronous twin of CancelCloneDisk, returning a Task without a value and closing the
		/// CancelCloneDisk() mark when it ends.
		/// </summary>
		public Task StartCancelCloneDisk(string id)
		{
			UriTemplate uriTemplate = new UriTemplate("cancelCloneDisk/{id}");
			NameValueCollection variables = new NameValueCollection();
			variables.Add("id", ParameterEncoder.Encode(id));
			List<object> arguments = new List<object>();
			arguments.Add(id);
			if (DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.CancelCloneDisk()");
				var inMemoryReturnObj = StartExecuteInMemoryServiceCall(@"Replay.Common.Contracts.Virtualization.IVddkApiManagement", @"CancelCloneDisk", arguments);
				inMemoryReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return inMemoryReturnObj;

			}
			else
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", @"Replay.Common.Contracts.Virtualization.IVddkApiManagement.CancelCloneDisk()");
				var webReturnObj = StartExecuteServiceCall(uriTemplate.BindByName(Uri, variables), "POST");
				webReturnObj.ContinueWith(t => performanceLogger.EndMark(tag));
				return webReturnObj;
			}
		}	}
}
