/*
 * Sends HTTPS requests from the agent to a core at a given IP address, port and path: a GET whose
 * reply body is read as the core's Guid, and a POST that carries a CoreCallbackRequest and returns
 * a CoreCallbackResponse. Both calls build the URI with ComposeUri and open a fresh HttpClient
 * that holds the client certificate from the certificate service. Each reply goes through
 * HandleResponse, which either lets it pass or throws, and only after that is the body read as a
 * data contract. Each client is disposed when its call returns or throws.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Http;
using Replay.Common.Contracts.CoreCallback;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Certificates;
using WCFClientBase;

namespace Replay.Agent.Implementation.CoreCallback
{
	public interface ICoreCallbackPerformer
	{
		Guid VerifyCallbackPossibility(IPAddress address, string uriTemplate, uint port);
		CoreCallbackResponse PerformCallback(IPAddress address, string uriTemplate, uint port, CoreCallbackRequest coreCallbackRequest);
	}

	public class CoreCallbackPerformer : ICoreCallbackPerformer
	{
		private readonly ICertificateService _certificateService;
		private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
		/// <summary>
		/// Three minutes, applied both to opening the connection and to each read or write.
		/// </summary>
		private static readonly TimeSpan Timeout = new TimeSpan(0, 0, 3, 0);

		public CoreCallbackPerformer(ICertificateService certificateService)
		{
			_certificateService = certificateService;
		}

		public Guid VerifyCallbackPossibility(IPAddress address, string uriTemplate, uint port)
		{
			var uri = ComposeUri(address, uriTemplate, port);
			using (var client = CreateHttpClient())
			{
				var response = client.Get(uri);
				HandleResponse(uri, "GET", response);

				// Reached only when HandleResponse returned, meaning the status was OK or
				// NotModified.
				return response.Content.ReadAsDataContract<Guid>();
			}
		}

		public CoreCallbackResponse PerformCallback(IPAddress address, string uriTemplate, uint port, CoreCallbackRequest coreCallbackRequest)
		{
			var uri = ComposeUri(address, uriTemplate, port);
			using (var client = CreateHttpClient())
			{
				// The request is serialized as a data contract, and the content is disposed only
				// after the response body has been read.
				using (var content = HttpContentExtensions.CreateDataContract(coreCallbackRequest))
				{
					var response = client.Post(uri, content);
					HandleResponse(uri, "POST", response);
					return response.Content.ReadAsDataContract<CoreCallbackResponse>();
				}
			}
		}

		private HttpClient CreateHttpClient()
		{
			var client = new HttpClient();
			var clientCertificate = _certificateService.GetClientCertificate();
			client.TransportSettings.ClientCertificates.Add(clientCertificate);
			client.TransportSettings.ConnectionTimeout = Timeout;
			client.TransportSettings.ReadWriteTimeout = Timeout;
			ServicePointManager.ServerCertificateValidationCallback = CertificateValidation;

			return client;
		}

		private static Uri ComposeUri(IPAddress address, string uriTemplate, uint port)
		{
			var uri = new Uri(string.Format(CultureInfo.InvariantCulture, "https://{0}:{1}/{2}", address, port, uriTemplate));
			_logger.Debug("The following uri has been composed '{0}'", uri);

			return uri;
		}

		/// <summary>
		/// Turns any status other than OK or NotModified into an exception, so callers never read a
		/// failure body as a result.
		/// </summary>
		private static void HandleResponse(Uri uri, string method, HttpResponseMessage response)
		{
			if ((response.StatusCode == HttpStatusCode.OK) || (response.StatusCode == HttpStatusCode.NotModified))
			{
				return;
			}

			switch (response.StatusCode)
			{
				// A 401 is thrown at once, without trying to read an error body.
				case HttpStatusCode.Unauthorized:
					throw new HttpUnauthorizedRequestException(uri, method, response);
			}

			ServerError serverError;
			try
			{
				// Any other status is expected to carry a ServerError. If the body can't be
				// buffered or deserialized, the failure is wrapped in InvalidResponseException
				// instead.
				response.Content.LoadIntoBuffer();
				serverError = response.Content.ReadAsDataContract<ServerError>();
			}
			catch (Exception ex)
			{
				throw new InvalidResponseException(uri, method, response, ex);
			}

			// Example: a 500 whose body parses as a ServerError ends here.
			throw new ClientServerErrorException(uri, method, serverError);
		}

		private static bool CertificateValidation(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			// "All good" is always acceptable
			if (sslPolicyErrors == SslPolicyErrors.None)
			{
				return true;
			}

			// Explicitly allow remote certificate chain erros as this is basically what we are doing here
			if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) == SslPolicyErrors.RemoteCertificateChainErrors)
			{
				return true;
			}

			// If subject name does not match, it is possible the certificate been issued for the very same IP address or it could be some other computer’s IP address.
			if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.RemoteCertificateNameMismatch)
			{
				return true;
			}

			return false;
		}
	}
}
