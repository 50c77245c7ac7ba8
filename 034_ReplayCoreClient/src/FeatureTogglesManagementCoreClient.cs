namespace Replay.Core.Client
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Threading.Tasks;

	using WCFClientBase;

	/// <summary>
	/// Defines stateless client proxy of <see cref="IFeatureTogglesManagementCoreClient" />.
	/// </summary>
	public class FeatureTogglesManagementCoreClient : ClientBase, IFeatureTogglesManagementCoreClient
	{
		/// <summary>
		/// Creates new client proxy of <see cref="IFeatureTogglesManagementCoreClient" />.
		/// </summary>
		/// <param name="clientProxy">Client proxy providing support for client authentication.</param>
		/// <param name="uri">Uri of endpoint where server OperativeService resides.</param>
		/// <param name="doInMemoryCalls">Specifies if service calls are invoked via WCF infrastructure (<c>false</c>) or directly via <see cref="CodeBehindServiceProxy" />.</param>
		/// <param name="includeTimestampIntoRequest">Specifies if timestamp should be included into request so server service can ensure request freshness.</param>
		internal FeatureTogglesManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "featureToggles/"))
		{
			// Same flags as the other core clients; they are set after the base constructor has
			// fixed the base address under "featureToggles/".
			this.DoInMemoryCalls = doInMemoryCalls;
			this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// Closes and reinitializes underlying connection.
		/// </summary>
		public void ResetConnection()
		{
			// Reconnects to this client's own base address, so the relative "getFeatureToggle"
			// route still resolves under it.
			this.ResetConnection(this.Uri);
		}

		/// <summary>
		/// Gets feature toggle.
		/// </summary>
		/// <param name="featureName">Feature name.</param>
		/// <returns>Feature toggle.</returns>
		public string GetFeatureToggle(string featureName)
		{
			UriTemplate uriTemplate = new UriTemplate("getFeatureToggle");
			NameValueCollection parameters = new NameValueCollection();

			// populate body
			List<object> body = new List<object>();
			// The feature name is the only argument, so the in-process call receives a one-element
			// list.
			body.Add(featureName);
			if (this.DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FeatureToggles.IFeatureTogglesManagement.GetFeatureToggle()");

				// The returned string is passed through unchanged; this client does not parse it
				// as on or off.
				var result = this.ExecuteInMemoryServiceCall<string>("Replay.Core.Contracts.FeatureToggles.IFeatureTogglesManagement", "GetFeatureToggle", body);

				performanceLogger.EndMark(tag);
				return result;
			}

			var performanceLoggerAsync = global::Replay.Profiling.WebPerformanceLogger.Current;
			var tagAsync = performanceLoggerAsync is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLoggerAsync.StartMark(tagAsync, "WCF", "Replay.Core.Contracts.FeatureToggles.IFeatureTogglesManagement.GetFeatureToggle()");

			// POST carries the feature name in the request body rather than in the URI, so names
			// with characters that are not valid in a path still work; the two type arguments are
			// the request and response body types.
			var asyncResult = this.ExecuteServiceCall<string, string>(uriTemplate.BindByName(this.Uri, parameters), featureName, "POST");

			performanceLoggerAsync.EndMark(tagAsync);
			return asyncResult;
		}

		/// <summary>
		/// Starts calling <c>GetFeatureToggle</c> operation, which gets feature toggle.
		/// </summary>
		/// <param name="featureName">Feature name.</param>
		/// <returns>Task resulting into call to <c>GetFeatureToggle</c> operation.</returns>
		public Task<string> StartGetFeatureToggle(string featureName)
		{
			UriTemplate uriTemplate = new UriTemplate("getFeatureToggle");
			NameValueCollection parameters = new NameValueCollection();

			// populate body
			List<object> body = new List<object>();
			body.Add(featureName);
			if (this.DoInMemoryCalls)
			{
				var performanceLogger = global::Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.FeatureToggles.IFeatureTogglesManagement.GetFeatureToggle()");

				var result = this.StartExecuteInMemoryServiceCall<string>("Replay.Core.Contracts.FeatureToggles.IFeatureTogglesManagement", "GetFeatureToggle", body);

				// The mark is closed on every outcome of the task, and the original task is
				// returned so its result and faults reach the caller.
				result.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
					return;
				});

				return result;
			}

			var performanceLoggerAsync = global::Replay.Profiling.WebPerformanceLogger.Current;
			var tagAsync = performanceLoggerAsync is global::Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLoggerAsync.StartMark(tagAsync, "WCF", "Replay.Core.Contracts.FeatureToggles.IFeatureTogglesManagement.GetFeatureToggle()");

			// The route and verb here must stay the same as in the blocking GetFeatureToggle, or
			// the two variants would reach different server operations.
			var asyncResult = this.StartExecuteServiceCall<string, string>(uriTemplate.BindByName(this.Uri, parameters), featureName, "POST");

			asyncResult.ContinueWith(t =>
			{
				performanceLoggerAsync.EndMark(tagAsync);
				return;
			});

			return asyncResult;
		}
	}
}
