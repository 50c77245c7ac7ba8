namespace Replay.Core.Client
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Threading.Tasks;

	using WCFClientBase;

	/// <summary>
	/// Defines stateless client proxy of <see cref="IFoglightManagementCoreClient" />.
	/// </summary>
	public class FoglightManagementCoreClient : ClientBase, IFoglightManagementCoreClient
	{
		/// <summary>
		/// Creates new client proxy of <see cref="IFoglightManagementCoreClient" />.
		/// </summary>
		/// <param name="clientProxy">Client proxy providing support for client authentication.</param>
		/// <param name="uri">Uri of endpoint where server OperativeService resides.</param>
		/// <param name="doInMemoryCalls">Specifies if service calls are invoked via WCF infrastructure (<c>false</c>) or directly via <see cref="CodeBehindServiceProxy" />.</param>
		/// <param name="includeTimestampIntoRequest">Specifies if timestamp should be included into request so server service can ensure request freshness.</param>
		internal FoglightManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "foglight/"))
		{
			// Both flags are kept on the base class, which every call below reads to choose
			// between the in-process path and the HTTP path.
			this.DoInMemoryCalls = doInMemoryCalls;
			this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// Closes and reinitializes underlying connection.
		/// </summary>
		public void ResetConnection()
		{
			// Reconnects to this client's own base address, which already ends in "foglight/", so
			// relative templates such as "settings" still resolve under it.
			this.ResetConnection(this.Uri);
		}

		/// <summary>
		/// Gets foglight module configuration.
		/// </summary>
		/// <returns>Foglight module configuration.</returns>
		public global::Replay.Core.Contracts.Foglight.FoglightConfiguration GetConfiguration()
		{
			UriTemplate uriTemplate = new UriTemplate("settings");
			NameValueCollection parameters = new NameValueCollection();

			// populate body
			List<object> body = new List<object>();
			if (this.DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				// A unique tag is made only when the real profiler implementation is active; any
				// other logger gets an empty tag, so marks from concurrent calls are told apart
				// only in the real profiler.
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				// The mark names the service contract operation, not the HTTP route, so the
				// in-process and HTTP paths report under one name.
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Foglight.IFoglightManagement.GetConfiguration()");

				// The in-process path ignores the URI template and parameters and dispatches by
				// contract name and operation name, so those strings must match the server
				// contract exactly.
				var result = this.ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Foglight.FoglightConfiguration>("Replay.Core.Contracts.Foglight.IFoglightManagement", "GetConfiguration", body);

				// If the call throws, this line is skipped and the mark is left open.
				performanceLogger.EndMark(tag);
				return result;
			}

			var performanceLoggerAsync = global::Replay.Profiling.WebPerformanceLogger.Current;
			var tagAsync = performanceLoggerAsync is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLoggerAsync.StartMark(tagAsync, "WCF", "Replay.Core.Contracts.Foglight.IFoglightManagement.GetConfiguration()");

			// Binding "settings" with an empty parameter collection gives the base address plus
			// "settings"; a relative Uri only appends to the base path because the base ends in a
			// slash.
			var asyncResult = this.ExecuteServiceCall<global::Replay.Core.Contracts.Foglight.FoglightConfiguration>(uriTemplate.BindByName(this.Uri, parameters), "GET");

			performanceLoggerAsync.EndMark(tagAsync);
			return asyncResult;
		}

		/// <summary>
		/// Starts calling <c>GetConfiguration</c> operation, which gets foglight module configuration.
		/// </summary>
		/// <returns>Task resulting into call to <c>GetConfiguration</c> operation.</returns>
		public Task<global::Replay.Core.Contracts.Foglight.FoglightConfiguration> StartGetConfiguration()
		{
			UriTemplate uriTemplate = new UriTemplate("settings");
			NameValueCollection parameters = new NameValueCollection();

			// populate body
			List<object> body = new List<object>();
			if (this.DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Foglight.IFoglightManagement.GetConfiguration()");

				var result = this.StartExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Foglight.FoglightConfiguration>("Replay.Core.Contracts.Foglight.IFoglightManagement", "GetConfiguration", body);

				// The continuation runs whether the task succeeds, faults or is cancelled, so the
				// mark is always closed; the caller gets the original task, not this continuation,
				// so faults still reach it.
				result.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
					return;
				});

				return result;
			}

			var performanceLoggerAsync = global::Replay.Profiling.WebPerformanceLogger.Current;
			var tagAsync = performanceLoggerAsync is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLoggerAsync.StartMark(tagAsync, "WCF", "Replay.Core.Contracts.Foglight.IFoglightManagement.GetConfiguration()");

			// Same route and verb as the blocking GET, so the server sees no difference between
			// the two.
			var asyncResult = this.StartExecuteServiceCall<global::Replay.Core.Contracts.Foglight.FoglightConfiguration>(uriTemplate.BindByName(this.Uri, parameters), "GET");

			asyncResult.ContinueWith(t =>
			{
				performanceLoggerAsync.EndMark(tagAsync);
				return;
			});

			return asyncResult;
		}

		/// <summary>
		/// Calls <c>GetConfiguration</c>, which gets foglight module configuration, using known result is generated for <c>knownETag</c> argument.
		/// </summary>
		/// <param name="knownETag">Tag of data, which client already knows.</param>
		/// <returns>Either current data or response, which tells caller the data has not changed.</returns>
		public CachedResponse<global::Replay.Core.Contracts.Foglight.FoglightConfiguration> CachedGetConfiguration(string knownETag)
		{
			// The cached variants have no in-process branch and always go over HTTP, even when
			// in-memory calls are switched on, because the entity tag check needs an HTTP
			// exchange.
			UriTemplate uriTemplate = new UriTemplate("settings");
			NameValueCollection parameters = new NameValueCollection();

			// populate body
			List<object> body = new List<object>();
			var performanceLoggerAsync = global::Replay.Profiling.WebPerformanceLogger.Current;
			var tagAsync = performanceLoggerAsync is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLoggerAsync.StartMark(tagAsync, "WCF", "Replay.Core.Contracts.Foglight.IFoglightManagement.GetConfiguration()");

			// The known entity tag is sent with the request; the response either carries fresh
			// data or says the client's copy is still current.
			var asyncResult = this.ExecuteServiceCall<global::Replay.Core.Contracts.Foglight.FoglightConfiguration>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);

			performanceLoggerAsync.EndMark(tagAsync);
			return asyncResult;
		}

		/// <summary>
		/// Starts calling <c>GetConfiguration</c> operation, which gets foglight module configuration, using known result is generated for <c>knownETag</c> argument.
		/// </summary>
		/// <param name="knownETag">Tag of data, which client already knows.</param>
		/// <returns>Task resulting into call to <c>GetConfiguration</c> operation.</returns>
		public Task<CachedResponse<global::Replay.Core.Contracts.Foglight.FoglightConfiguration>> StartCachedGetConfiguration(string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("settings");
			NameValueCollection parameters = new NameValueCollection();

			// populate body
			List<object> body = new List<object>();
			var performanceLoggerAsync = global::Replay.Profiling.WebPerformanceLogger.Current;
			var tagAsync = performanceLoggerAsync is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLoggerAsync.StartMark(tagAsync, "WCF", "Replay.Core.Contracts.Foglight.IFoglightManagement.GetConfiguration()");

			// The profiling mark is closed when the task ends, not when it starts, so the time
			// covers the whole round trip.
			var asyncResult = this.StartExecuteServiceCall<global::Replay.Core.Contracts.Foglight.FoglightConfiguration>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);

			asyncResult.ContinueWith(t =>
			{
				performanceLoggerAsync.EndMark(tagAsync);
				return;
			});

			return asyncResult;
		}

		/// <summary>
		/// Sets foglight module configuration.
		/// </summary>
		/// <param name="configuration">Foglight module configuration.</param>
		public void SetConfiguration(global::Replay.Core.Contracts.Foglight.FoglightConfiguration configuration)
		{
			UriTemplate uriTemplate = new UriTemplate("settings");
			NameValueCollection parameters = new NameValueCollection();

			// populate body
			List<object> body = new List<object>();
			// The in-process call receives its arguments only through this list, in the order of
			// the operation's parameters.
			body.Add(configuration);

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				// The blocking and asynchronous variants log under the same mark name, so
				// profiling output does not show which one ran.
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Foglight.IFoglightManagement.SetConfiguration()");

				// The non-generic overload is used because the operation returns nothing.
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Foglight.IFoglightManagement", "SetConfiguration", body);

				performanceLogger.EndMark(tag);
				return;
			}

			var performanceLoggerAsync = global::Replay.Profiling.WebPerformanceLogger.Current;
			var tagAsync = performanceLoggerAsync is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLoggerAsync.StartMark(tagAsync, "WCF", "Replay.Core.Contracts.Foglight.IFoglightManagement.SetConfiguration()");

			// Over HTTP the configuration is sent as the PUT request body rather than through the
			// list, and any reply content is discarded.
			this.ExecuteServiceCall<global::Replay.Core.Contracts.Foglight.FoglightConfiguration>(uriTemplate.BindByName(this.Uri, parameters), configuration, "PUT");

			performanceLoggerAsync.EndMark(tagAsync);
		}

		/// <summary>
		/// Starts calling <c>SetConfiguration</c> operation, which sets foglight module configuration.
		/// </summary>
		/// <param name="configuration">Foglight module configuration.</param>
		/// <returns>Task resulting into call to <c>SetConfiguration</c> operation.</returns>
		public Task StartSetConfiguration(global::Replay.Core.Contracts.Foglight.FoglightConfiguration configuration)
		{
			UriTemplate uriTemplate = new UriTemplate("settings");
			NameValueCollection parameters = new NameValueCollection();

			// populate body
			List<object> body = new List<object>();
			body.Add(configuration);

			if (this.DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Foglight.IFoglightManagement.SetConfiguration()");

				var result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Foglight.IFoglightManagement", "SetConfiguration", body);

				// Only the returned task is observed by the caller; a fault inside this
				// continuation would go unobserved.
				result.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
					return;
				});

				return result;
			}

			var performanceLoggerAsync = global::Replay.Profiling.WebPerformanceLogger.Current;
			var tagAsync = performanceLoggerAsync is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLoggerAsync.StartMark(tagAsync, "WCF", "Replay.Core.Contracts.Foglight.IFoglightManagement.SetConfiguration()");

			// The route and verb here must stay the same as in the blocking SetConfiguration.
			var asyncResult = this.StartExecuteServiceCall<global::Replay.Core.Contracts.Foglight.FoglightConfiguration>(uriTemplate.BindByName(this.Uri, parameters), configuration, "PUT");

			asyncResult.ContinueWith(t =>
			{
				performanceLoggerAsync.EndMark(tagAsync);
				return;
			});

			return asyncResult;
		}
	}
}
