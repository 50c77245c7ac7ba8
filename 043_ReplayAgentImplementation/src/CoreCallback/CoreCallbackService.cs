/*
 * Runs a background loop that keeps trying to reach a core and, once the core accepts, pairs the
 * agent with it. Initialize starts the loop on a long-running task. Each pass waits Interval
 * milliseconds and then, while PerformCallback is set, checks that the stored preferable address
 * still answers with the configured CoreId. If it doesn't, the loop picks and saves a new address
 * from IPAddressCollection, then POSTs a callback request through the performer. The response can
 * switch callbacks off in the saved configuration and can trigger pairing followed by
 * StartListening. Dispose cancels the shared token and blocks until the current pass ends.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Replay.Agent.Contracts.CoreCallback;
using Replay.Agent.Contracts.Pairing;
using Replay.Common.Contracts.ApplicationId;
using Replay.Common.Contracts.CoreCallback;
using Replay.Common.Contracts.Pairing;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Certificates;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.ServiceHost.Implementation.Services;

namespace Replay.Agent.Implementation.CoreCallback
{
	public class CoreCallbackService : ConfigurableService<CoreCallbackServiceConfiguration>, ICoreCallbackService
	{
		private const string ServiceConfigurationName = "CoreCallbackService";

		private readonly IApplicationIdService _applicationIdService;
		private readonly ICertificateService _certificateService;
		private readonly IServiceHost _serviceHost;
		private readonly IAgentPairService _agentPairService;

		private readonly ICoreCallbackPerformer _coreCallbackPerformer;

		private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

		private Task _callbackTask;
		/// <summary>
		/// One source shared by Initialize, which hands its token to the loop, and Dispose, which
		/// cancels it.
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

		public CoreCallbackService(IConfigurationService configurationService, ICoreCallbackPerformer coreCallbackPerformer, 
			IApplicationIdService applicationIdService, IServiceHost serviceHost, ICertificateService certificateService, IAgentPairService agentPairService)
			: base(configurationService, ServiceConfigurationName, false)
		{
			_coreCallbackPerformer = coreCallbackPerformer;
			_serviceHost = serviceHost;
			_certificateService = certificateService;
			_agentPairService = agentPairService;
			_applicationIdService = applicationIdService;
		}

		public override void Initialize()
		{
			base.Initialize();

			// The same token goes to StartNew, so a cancellation before the task is scheduled
			// keeps the loop from running at all.
			this._callbackTask = Task.Factory.StartNew(
					() => CallbackProcedure(this._cancellationTokenSource.Token),
					this._cancellationTokenSource.Token,
					TaskCreationOptions.LongRunning,
					TaskScheduler.Default);

			_logger.Debug("Core callback service has been initialized with the following parameters:\n" +
				"Verify connect URI template '{0}'\n" +
				"URI template '{1}'\n" +
				"Preferable IP address '{2}'\n" +
				"Port '{3}'\n" +
				"Interval '{4}'\n" +
				"Do callback '{5}'\n" +
#pragma warning disable 618
				"IP addresses '{6}'", 
#pragma warning restore 618
				CurrentConfiguration.VerifyConnectUriTemplate, 
				CurrentConfiguration.UriTemplate, 
				CurrentConfiguration.PreferableIPAddress, 
				CurrentConfiguration.Port, 
				CurrentConfiguration.Interval, 
				CurrentConfiguration.PerformCallback,
				string.Join(", ", CurrentConfiguration.IPAddressCollection.Select(x => x.IPAddress)));
		}

		/// <summary>
		/// Nothing to apply here, because each loop pass reads CurrentConfiguration afresh.
		/// </summary>
		protected override void ApplyConfiguration(CoreCallbackServiceConfiguration oldConfiguration, CoreCallbackServiceConfiguration newConfiguration)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Cancelling first signals the handle the loop waits on. Wait below then returns
				// once the pass in flight finishes, and that pass may include network calls.
				this._cancellationTokenSource.Cancel();

				if (this._callbackTask != null)
				{
					this._callbackTask.Wait();
					this._callbackTask = null;
				}

				this._cancellationTokenSource.Dispose();
				this._cancellationTokenSource = null;
			}

			base.Dispose(disposing);
		}

		private void CallbackProcedure(CancellationToken cancellationToken)
		{
			// WaitAny returns 0 only when the token is signalled and WaitTimeout when Interval
			// elapses. With Interval 60000, a pass runs about once a minute until cancellation,
			// and the first pass comes only after the first full minute. The loop keeps waking
			// even after PerformCallback becomes false.
			while (WaitHandle.WaitAny(new[] { cancellationToken.WaitHandle }, (int)CurrentConfiguration.Interval) != 0)
			{
				if (CurrentConfiguration.PerformCallback)
				{
					try
					{
						var preferableIPAddress = CurrentConfiguration.PreferableIPAddress;
						// The stored address is checked again on every pass, which costs one GET
						// before the POST. An empty value or a failed check leads to picking a new
						// address.
						if (string.IsNullOrEmpty(preferableIPAddress) || !IsIPAddressReachable(IPAddress.Parse(preferableIPAddress)))
						{
							// Saved to configuration before use. If no address answers,
							// SelectPreferableIpAddress throws and the pass ends in the catch
							// below.
							CurrentConfiguration.PreferableIPAddress = SelectPreferableIpAddress(CurrentConfiguration);
							WriteConfiguration(CurrentConfiguration);
							preferableIPAddress = CurrentConfiguration.PreferableIPAddress;
							_logger.Debug("Selected new preferable address '{0}'", preferableIPAddress);
						}

						var request = CreateCallbackRequest();
						_logger.Debug("Doing core callback with the following parameters: " +
							"IP address '{0}' URI template '{1}' port '{2}'", 
							preferableIPAddress, 
							CurrentConfiguration.UriTemplate, 
							CurrentConfiguration.Port);

						var response = this._coreCallbackPerformer.PerformCallback(
							IPAddress.Parse(preferableIPAddress), 
							CurrentConfiguration.UriTemplate, 
							CurrentConfiguration.Port, 
							request);
						_logger.Debug("Core callback succeeded");

						// Saved so that later passes skip the callback branch. This check is
						// independent of ServedSuccessfully, so one response can both stop
						// callbacks and trigger pairing.
						if (!response.ContinueCallingBack)
						{
							_logger.Debug("Don't perform core callback anymore");
							CurrentConfiguration.PerformCallback = false;
							WriteConfiguration(CurrentConfiguration);
						}

						if (response.ServedSuccessfully)
						{
							_logger.Debug("Remote core has served our request, we are about to be paired to core '{0}'", response.CoreName);
							PerformPairingToRemoteCore(response);
						}
					}
					catch (Exception ex)
					{
						// Every failure, including no reachable address or a pairing error, is
						// only logged, and the next pass tries again after Interval.
						_logger.ErrorException(ex, "Core callback has failed with an exception");
						_logger.Debug("Despite an exception we are continuing calling back");
					}
				}
			}
		}

		private void PerformPairingToRemoteCore(CoreCallbackResponse response)
		{
			try
			{
				// The thumbprint is computed from the deserialized certificate, while the
				// serialized form is stored as received.
				var clientCertificate = this._certificateService.DeserializeCertificate(response.SerializedCoreClientCertificate);
				var settings = new AgentPairingSettings
				{
					AgentId = _applicationIdService.CoreId,
					CoreName = response.CoreName,
					SerializedClientCertificate = response.SerializedCoreClientCertificate,
					CoreClientCertificateThumbprint = this._certificateService.GetCertificateThumbprint(clientCertificate)
				};

				// Pair runs before StartListening. If either throws, the error is logged here,
				// rethrown, and then logged again by the loop.
				this._agentPairService.Pair(settings);
				this._serviceHost.StartListening();
			}
			catch (Exception ex)
			{
				_logger.ErrorException(ex, "Pairing to remote core '{0}' has failed", response.CoreName);
				throw;
			}
		}

		private CoreCallbackRequest CreateCallbackRequest()
		{
			var uri = new UriBuilder(this._serviceHost.Configuration.ServiceBaseAddress);
			return new CoreCallbackRequest
			{
				AgentId = this._applicationIdService.CoreId,
				Port = uri.Port.ToString(CultureInfo.InvariantCulture)
			};
		}

		/// <summary>
		/// Tries the addresses in collection order and returns the first that passes
		/// IsIPAddressReachable. An empty collection, or one where no address answers, throws
		/// InvalidOperationException.
		/// </summary>
		private string SelectPreferableIpAddress(CoreCallbackServiceConfiguration coreCallbackServiceConfiguration)
		{
			foreach (var ipAddressEntry in coreCallbackServiceConfiguration.IPAddressCollection)
			{
				_logger.Debug("Testing address '{0}'...", ipAddressEntry.IPAddress);
				if (this.IsIPAddressReachable(IPAddress.Parse(ipAddressEntry.IPAddress)))
				{
					return ipAddressEntry.IPAddress;
				}

				_logger.Debug("Address '{0}' is not reachable", ipAddressEntry.IPAddress);
			}
#pragma warning disable 618
			throw new InvalidOperationException(CoreCallBackLocalization.CoreReachableIPAdressNotFoundException);
#pragma warning restore 618
		}

		/// <summary>
		/// True only when the GET succeeds and the returned Guid equals the configured CoreId. Any
		/// exception, whether from the call or from parsing CoreId, gives false.
		/// </summary>
		private bool IsIPAddressReachable(IPAddress address)
		{
			try
			{
				var result = false;
				var coreId = _coreCallbackPerformer.VerifyCallbackPossibility(address, CurrentConfiguration.VerifyConnectUriTemplate, CurrentConfiguration.Port);
				if (coreId == Guid.Parse(CurrentConfiguration.CoreId))
				{
					result = true;
				}

				return result;
			}
			catch (Exception)
			{
			}

			return false;
		}
	}
}
