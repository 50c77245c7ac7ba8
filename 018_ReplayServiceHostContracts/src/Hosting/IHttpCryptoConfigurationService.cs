/*
 * Contract for binding a server certificate from a named store to an IP endpoint, removing that
 * binding, and checking an endpoint's binding.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Replay.ServiceHost.Contracts.Hosting
{
	public interface IHttpCryptoConfigurationService
	{
		void InstallCertificateOnPort( IPEndPoint endPoint, X509Certificate2 serverCertificate, string storeName );

		void RemoveCertificateFromPort( IPEndPoint endPoint, string storeName );

		bool VerifyCertificatePortBinding( IPEndPoint endPoint, X509Certificate2 certificate );
	}
}
