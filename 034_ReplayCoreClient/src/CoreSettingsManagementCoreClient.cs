namespace Replay.Core.Client
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ServiceModel;
	using System.Threading.Tasks;
	using System.Web;
	using Microsoft.Http;
	using WCFClientBase;
	using Replay.Profiling;
	using Replay.Core.Contracts.Settings;

	/// <summary>
	/// Proxy to communicate with <see cref="Replay.Core.Contracts.Settings.ICoreSettingsManagement"/>.
	/// </summary>
	public class CoreSettingsManagementCoreClient : ClientBase, ICoreSettingsManagementCoreClient
	{
		/// <summary>
		/// The base address gets "settings/" resolved against it with System.Uri rules, so every
		/// template below ("core", "clientTimeout", ...) lands under that segment. The trailing
		/// slash matters: without it the relative templates would replace "settings" rather than
		/// append to it. If the given uri lacks its own trailing slash, its last segment is
		/// replaced by "settings/".
		/// </summary>
		internal CoreSettingsManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "settings/"))
		{
			// When true, the non-cached methods call the service implementation in-process by
			// interface and method name, not over HTTP. The Cached* methods ignore this flag and
			// always go over HTTP.
			DoInMemoryCalls = doInMemoryCalls;
			// Stored for the base class. Nothing in this file reads it.
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// If UsingBasicHttpBinding is used, resets the internal connection.
		/// </summary>
		public void ResetConnection()
		{
			// Resets the connection for the current base address, which already includes the
			// "settings/" segment.
			ResetConnection(Uri);
		}

		/// <summary>
		/// Sends a GET request to /core using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, parses the result
		/// and returns an instance of <see cref="Replay.Core.Contracts.Settings.CoreSettings"/>.
		/// </summary>
		/// <returns>See method description.</returns>
		public CoreSettings GetCoreSettings()
		{
			// The template has no variables, so binding it with an empty collection produces the
			// fixed address ".../settings/core".
			UriTemplate UriTemplate = new UriTemplate("core");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
   
         // Both branches record the same profiling mark name, so in-process and HTTP timings show
         // up under one operation.
         if ( DoInMemoryCalls )
         {
            // The logger is read once into a local so EndMark goes to the same instance that got
            // StartMark.
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            // Only the WebPerformanceLoggerImplementation logger gets a fresh Guid per call. The
            // Guid gives overlapping calls distinct tags, so each EndMark closes its own
            // StartMark. Other loggers get a tag that is not unique.
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetCoreSettings()" );
            // The interface and method names must match the service contract exactly, because the
            // in-process call is resolved by these strings. The empty argument list matches an
            // operation that takes no parameters.
            var coreSettings = ExecuteInMemoryServiceCall<CoreSettings>("Replay.Core.Contracts.Settings.ICoreSettingsManagement", "GetCoreSettings", arguments);
            performanceLogger.EndMark( tag );
            return coreSettings;
         }
         else
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetCoreSettings()" );
            // The HTTP path goes through the bound template, not the arguments list. The list is
            // only used by the in-process branch.
            var result = ExecuteServiceCall<CoreSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), "GET");
            performanceLogger.EndMark( tag );
            return result;
         }
		}
		/// <summary>
		/// Sends a GET request to /core using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, parses the result
		/// and returns an instance of <see cref="Replay.Core.Contracts.Settings.CoreSettings"/>.
		/// </summary>
		/// <returns>See method description.</returns>
		public Task<CoreSettings> StartGetCoreSettings()
		{
			UriTemplate UriTemplate = new UriTemplate("core");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
   
         if ( DoInMemoryCalls )
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            // Same per-call tag as in the synchronous variant. The lambda below captures this tag
            // and the logger, so the mark is closed for this call even though the task finishes
            // later on another thread.
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetCoreSettings()" );
            Task<CoreSettings> task = StartExecuteInMemoryServiceCall<CoreSettings>("Replay.Core.Contracts.Settings.ICoreSettingsManagement", "GetCoreSettings", arguments);
            // A plain ContinueWith runs when the task finishes in any way: success, fault or
            // cancellation. The mark is therefore closed in every case. The continuation itself is
            // not returned, so callers observe the original task's result or exception.
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            // The service task is returned, not the continuation, so awaiting it does not wait for
            // EndMark.
            return task;
         }
         else
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetCoreSettings()" );
            var task = StartExecuteServiceCall<CoreSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), "GET");
            // Same pattern as the in-process branch: the mark closes on any completion, and the
            // original task is returned.
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
         }
		}
		/// <summary>
		/// Sends a GET request to /core using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, parses the result
		/// and returns an instance of <see cref="Replay.Core.Contracts.Settings.CoreSettings"/>.
		/// </summary>
		/// <param name="knownETag">An entity tag that is already known. If it equals the ETag of the resource, an empty result will be returned.</param>
		/// <returns>See method description.</returns>
		public CachedResponse<CoreSettings> CachedGetCoreSettings(string knownETag)
		{
			// Cached variants have no in-process branch. They always issue an HTTP GET, because
			// the ETag comparison is done over HTTP.
			UriTemplate UriTemplate = new UriTemplate("core");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
   
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetCoreSettings()" );
            // knownETag is passed with the request. Per the contract above, a matching ETag yields
            // an empty result inside the CachedResponse instead of the settings.
            var result = ExecuteServiceCall<CoreSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), "GET", knownETag);
            performanceLogger.EndMark( tag );
            return result;
		}
		/// <summary>
		/// Sends a GET request to /core using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, parses the result
		/// and returns an instance of <see cref="Replay.Core.Contracts.Settings.CoreSettings"/>.
		/// </summary>
		/// <param name="knownETag">An entity tag that is already known. If it equals the ETag of the resource, an empty result will be returned.</param>
		/// <returns>See method description.</returns>
		public Task<CachedResponse<CoreSettings>> StartCachedGetCoreSettings(string knownETag)
		{
			UriTemplate UriTemplate = new UriTemplate("core");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
   
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetCoreSettings()" );
            // Same as the synchronous cached call, but asynchronous. The mark closes whenever the
            // task completes.
            var task = StartExecuteServiceCall<CoreSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), "GET", knownETag);
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
		}
		/// <summary>
		/// Sends a PUT request to /core using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, serializes coreSettings into XML and
		/// passes it within the body of the request.
		/// </summary>
		/// <param name="coreSettings">See <see cref="Replay.Core.Contracts.Settings.CoreSettings"/> for more information.</param>
		/// <returns>See method description.</returns>
		public void SetCoreSettings(CoreSettings coreSettings)
		{
			UriTemplate UriTemplate = new UriTemplate("core");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
			// The argument order must match the parameter order of the service operation, because
			// the in-process call passes this list positionally. There is a single parameter here.
			arguments.Add(coreSettings);
         if ( DoInMemoryCalls )
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.SetCoreSettings()" );
            // Uses the non-generic overload because the operation returns nothing.
            ExecuteInMemoryServiceCall("Replay.Core.Contracts.Settings.ICoreSettingsManagement", "SetCoreSettings", arguments);
            performanceLogger.EndMark( tag );
         }
         else
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.SetCoreSettings()" );
            // Over HTTP the settings travel as the PUT body. The generic type only tells the base
            // call how to treat the response.
            ExecuteServiceCall<CoreSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), coreSettings, "PUT");
            performanceLogger.EndMark( tag );
         }
		}
		/// <summary>
		/// Sends a PUT request to /core using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, serializes coreSettings into XML and
		/// passes it within the body of the request.
		/// </summary>
		/// <param name="coreSettings">See <see cref="Replay.Core.Contracts.Settings.CoreSettings"/> for more information.</param>
		/// <returns>See method description.</returns>
		public Task StartSetCoreSettings(CoreSettings coreSettings)
		{
			UriTemplate UriTemplate = new UriTemplate("core");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
			// Same single-argument list as SetCoreSettings. The in-process call depends on the
			// order.
			arguments.Add(coreSettings);
         if ( DoInMemoryCalls )
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.SetCoreSettings()" );
            Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Settings.ICoreSettingsManagement", "SetCoreSettings", arguments);
            // The mark is closed on completion, fault or cancellation. The uncontinued task is
            // returned so faults reach the caller.
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
         }
         else
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.SetCoreSettings()" );
            var task = StartExecuteServiceCall<CoreSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), coreSettings, "PUT");
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
         }
		}
		/// <summary>
		/// Validates the core settings to contain only valid ports together with valid displayed names of CoreServices.
		/// </summary>
		/// <param name="coreSettings">The core settings to be validated by Replay.Core.</param>
		/// <returns>Nothing. Exception are thrown for invalid input values.</returns>
		public void ValidatePortSettings(CoreSettings coreSettings)
		{
			// Validation has its own resource, "portSettings", but it still sends the settings
			// with PUT rather than GET.
			UriTemplate UriTemplate = new UriTemplate("portSettings");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
			// The settings to validate are the only argument of the service operation.
			arguments.Add(coreSettings);
         if ( DoInMemoryCalls )
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.ValidatePortSettings()" );
            // Per the contract, invalid input is reported by the service throwing. A normal return
            // means the settings passed.
            ExecuteInMemoryServiceCall("Replay.Core.Contracts.Settings.ICoreSettingsManagement", "ValidatePortSettings", arguments);
            performanceLogger.EndMark( tag );
         }
         else
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.ValidatePortSettings()" );
            // The HTTP variant sends the settings as a PUT body to ".../settings/portSettings".
            // Any response value is discarded.
            ExecuteServiceCall<CoreSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), coreSettings, "PUT");
            performanceLogger.EndMark( tag );
         }
		}
		/// <summary>
		/// Validates the core settings to contain only valid ports together with valid displayed names of CoreServices.
		/// </summary>
		/// <param name="coreSettings">The core settings to be validated by Replay.Core.</param>
		/// <returns>Nothing. Exception are thrown for invalid input values.</returns>
		public Task StartValidatePortSettings(CoreSettings coreSettings)
		{
			UriTemplate UriTemplate = new UriTemplate("portSettings");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
			arguments.Add(coreSettings);
         if ( DoInMemoryCalls )
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.ValidatePortSettings()" );
            Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Settings.ICoreSettingsManagement", "ValidatePortSettings", arguments);
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
         }
         else
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.ValidatePortSettings()" );
            // As in the synchronous variant, validation failure surfaces as a faulted task rather
            // than a return value.
            var task = StartExecuteServiceCall<CoreSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), coreSettings, "PUT");
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
         }
		}
		/// <summary>
		/// Sends a GET request to /clientTimeout using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, parses the result
		/// and returns an instance of <see cref="WCFClientBase.ClientTimeoutSettings"/>.
		/// </summary>
		/// <returns>See method description.</returns>
		public ClientTimeoutSettings GetClientTimeout()
		{
			// The template has no variables and resolves to ".../settings/clientTimeout".
			UriTemplate UriTemplate = new UriTemplate("clientTimeout");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
   
         if ( DoInMemoryCalls )
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetClientTimeout()" );
            // The operation takes no parameters, so the argument list stays empty.
            var clientTimeout = ExecuteInMemoryServiceCall<ClientTimeoutSettings>("Replay.Core.Contracts.Settings.ICoreSettingsManagement", "GetClientTimeout", arguments);
            performanceLogger.EndMark( tag );
            return clientTimeout;
         }
         else
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetClientTimeout()" );
            var result = ExecuteServiceCall<ClientTimeoutSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), "GET");
            performanceLogger.EndMark( tag );
            return result;
         }
		}
		/// <summary>
		/// Sends a GET request to /clientTimeout using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, parses the result
		/// and returns an instance of <see cref="WCFClientBase.ClientTimeoutSettings"/>.
		/// </summary>
		/// <returns>See method description.</returns>
		public Task<ClientTimeoutSettings> StartGetClientTimeout()
		{
			UriTemplate UriTemplate = new UriTemplate("clientTimeout");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
   
         if ( DoInMemoryCalls )
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetClientTimeout()" );
            // The generic in-process call keeps the ClientTimeoutSettings result type on the
            // returned task.
            Task<ClientTimeoutSettings> task = StartExecuteInMemoryServiceCall<ClientTimeoutSettings>("Replay.Core.Contracts.Settings.ICoreSettingsManagement", "GetClientTimeout", arguments);
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
         }
         else
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetClientTimeout()" );
            var task = StartExecuteServiceCall<ClientTimeoutSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), "GET");
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
         }
		}
		/// <summary>
		/// Sends a GET request to /clientTimeout using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, parses the result
		/// and returns an instance of <see cref="WCFClientBase.ClientTimeoutSettings"/>.
		/// </summary>
		/// <param name="knownETag">An entity tag that is already known. If it equals the ETag of the resource, an empty result will be returned.</param>
		/// <returns>See method description.</returns>
		public CachedResponse<ClientTimeoutSettings> CachedGetClientTimeout(string knownETag)
		{
			UriTemplate UriTemplate = new UriTemplate("clientTimeout");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
   
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetClientTimeout()" );
            // Always sent over HTTP with the known ETag, regardless of DoInMemoryCalls.
            var result = ExecuteServiceCall<ClientTimeoutSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), "GET", knownETag);
            performanceLogger.EndMark( tag );
            return result;
		}
		/// <summary>
		/// Sends a GET request to /clientTimeout using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, parses the result
		/// and returns an instance of <see cref="WCFClientBase.ClientTimeoutSettings"/>.
		/// </summary>
		/// <param name="knownETag">An entity tag that is already known. If it equals the ETag of the resource, an empty result will be returned.</param>
		/// <returns>See method description.</returns>
		public Task<CachedResponse<ClientTimeoutSettings>> StartCachedGetClientTimeout(string knownETag)
		{
			UriTemplate UriTemplate = new UriTemplate("clientTimeout");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
   
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetClientTimeout()" );
            // Asynchronous cached GET. The mark closes on any task completion.
            var task = StartExecuteServiceCall<ClientTimeoutSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), "GET", knownETag);
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
		}
		/// <summary>
		/// Sends a PUT request to /clientTimeout using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, serializes settings into XML and
		/// passes it within the body of the request.
		/// </summary>
		/// <param name="settings">See <see cref="WCFClientBase.ClientTimeoutSettings"/> for more information.</param>
		/// <returns>See method description.</returns>
		public void SetClientTimeout(ClientTimeoutSettings settings)
		{
			UriTemplate UriTemplate = new UriTemplate("clientTimeout");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
			// The timeout settings are the single positional argument of SetClientTimeout.
			arguments.Add(settings);
         if ( DoInMemoryCalls )
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.SetClientTimeout()" );
            ExecuteInMemoryServiceCall("Replay.Core.Contracts.Settings.ICoreSettingsManagement", "SetClientTimeout", arguments);
            performanceLogger.EndMark( tag );
         }
         else
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.SetClientTimeout()" );
            // Over HTTP, the settings are the PUT body to ".../settings/clientTimeout".
            ExecuteServiceCall<ClientTimeoutSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), settings, "PUT");
            performanceLogger.EndMark( tag );
         }
		}
		/// <summary>
		/// Sends a PUT request to /clientTimeout using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, serializes settings into XML and
		/// passes it within the body of the request.
		/// </summary>
		/// <param name="settings">See <see cref="WCFClientBase.ClientTimeoutSettings"/> for more information.</param>
		/// <returns>See method description.</returns>
		public Task StartSetClientTimeout(ClientTimeoutSettings settings)
		{
			UriTemplate UriTemplate = new UriTemplate("clientTimeout");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
			arguments.Add(settings);
         if ( DoInMemoryCalls )
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.SetClientTimeout()" );
            Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Settings.ICoreSettingsManagement", "SetClientTimeout", arguments);
            // The continuation closes the mark. The service task itself is returned to the caller.
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
         }
         else
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.SetClientTimeout()" );
            var task = StartExecuteServiceCall<ClientTimeoutSettings>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), settings, "PUT");
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
         }
		}
		/// <summary>
		/// Sends a GET request to /installersPath using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, parses the result
		/// and returns a String (the physical path to the Replay.Core folder).
		/// </summary>
		/// <returns>See method description.</returns>
		public String GetCoreInstallPath()
		{
			// The resource name "installersPath" differs from the method name GetCoreInstallPath.
			// The HTTP path must keep this template, while the in-process call uses the method
			// name.
			UriTemplate UriTemplate = new UriTemplate("installersPath");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
   
         if ( DoInMemoryCalls )
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetCoreInstallPath()" );
            // The in-process call is resolved by "GetCoreInstallPath", not by the URI segment.
            var coreInstallPath = ExecuteInMemoryServiceCall<String>("Replay.Core.Contracts.Settings.ICoreSettingsManagement", "GetCoreInstallPath", arguments);
            performanceLogger.EndMark( tag );
            return coreInstallPath;
         }
         else
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetCoreInstallPath()" );
            // The response is parsed as a String.
            var result = ExecuteServiceCall<String>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), "GET");
            performanceLogger.EndMark( tag );
            return result;
         }
		}
		/// <summary>
		/// Sends a GET request to /installersPath using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, parses the result
		/// and returns a String (the physical path to the Replay.Core folder).
		/// </summary>
		/// <returns>See method description.</returns>
		public Task<String> StartGetCoreInstallPath()
		{
			UriTemplate UriTemplate = new UriTemplate("installersPath");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
   
         if ( DoInMemoryCalls )
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetCoreInstallPath()" );
            // Asynchronous in-process variant. The tag and logger are captured for the
            // continuation.
            Task<String> task = StartExecuteInMemoryServiceCall<String>("Replay.Core.Contracts.Settings.ICoreSettingsManagement", "GetCoreInstallPath", arguments);
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
         }
         else
         {
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetCoreInstallPath()" );
            var task = StartExecuteServiceCall<String>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), "GET");
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
         }
		}
		/// <summary>
		/// Sends a GET request to /installersPath using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, parses the result
		/// and returns a String (the physical path to the Replay.Core folder).
		/// </summary>
		/// <param name="knownETag">An entity tag that is already known. If it equals the ETag of the resource, an empty result will be returned.</param>
		/// <returns>See method description.</returns>
		public CachedResponse<String> CachedGetCoreInstallPath(string knownETag)
		{
			UriTemplate UriTemplate = new UriTemplate("installersPath");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
   
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetCoreInstallPath()" );
            // Always sent over HTTP. A matching knownETag gives an empty cached response instead
            // of the path.
            var result = ExecuteServiceCall<String>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), "GET", knownETag);
            performanceLogger.EndMark( tag );
            return result;
		}
		/// <summary>
		/// Sends a GET request to /installersPath using the URI <see cref="WCFClientBase.ClientBase.Uri"/>, parses the result
		/// and returns a String (the physical path to the Replay.Core folder).
		/// </summary>
		/// <param name="knownETag">An entity tag that is already known. If it equals the ETag of the resource, an empty result will be returned.</param>
		/// <returns>See method description.</returns>
		public Task<CachedResponse<String>> StartCachedGetCoreInstallPath(string knownETag)
		{
			UriTemplate UriTemplate = new UriTemplate("installersPath");
			NameValueCollection UriTemplateKeyValuePairs = new NameValueCollection();
         List<object> arguments = new List<object>();
   
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = ( performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty );
            performanceLogger.StartMark( tag, "WCF", "Replay.Core.Contracts.Settings.ICoreSettingsManagement.GetCoreInstallPath()" );
            // Same asynchronous cached pattern as the other resources. The mark closes on any
            // completion.
            var task = StartExecuteServiceCall<String>(UriTemplate.BindByName(Uri, UriTemplateKeyValuePairs), "GET", knownETag);
            task.ContinueWith( t => performanceLogger.EndMark( tag ) );
            return task;
		}
	}
}
