/*
 * Contract for the certificate operations of a service host: finding certificates by thumbprint in
 * storage, getting the server and client certificates, registering client certificates with the
 * server, converting certificates to and from strings, and removing certificates.
 */
using System.Security.Cryptography.X509Certificates;

namespace Replay.ServiceHost.Contracts.Certificates
{
	public interface ICertificateService
	{
		string CertificateStoreName
		{
			get;
		}

		bool ServerCertificateExists
		{
			get;
		}

		bool ClientCertificateExists
		{
			get;
		}

		X509Certificate2 GetClientCertificate();

		X509Certificate2 GetServerCertificate();

		X509Certificate2 GetValidCertificateByThumbprintFromStorage( string thumbprint );

		void AddClientCertificateToServer( X509Certificate2 clientCertificate );

		void RemoveClientCertificateFromServer( X509Certificate2 clientCertificate );

		X509Certificate2 GetCertificateByThumbprintFromStorage( string thumbprint );

		string GetServerCertificateThumbprint();

		string GetClientCertificateThumbprint();

		string SerializeCertificate( X509Certificate2 certificate );

		X509Certificate2 DeserializeCertificate( string serializedCertificate );

		void RemoveCertificateByThumbprint( string thumbprint );

		string GetCertificateThumbprint( X509Certificate2 certificate );

		X509Certificate2 TryRestoreValidCertificate( string serializedCertificate );

		/// <summary>
		/// The lookup takes the core id as a Guid, while CreateRapidRecoveryPortalCertificate below
		/// takes it as a string, so callers must convert between the two forms.
		/// </summary>
		X509Certificate2 GetRapidRecoveryPortalCertificate( System.Guid coreId );

		X509Certificate2 CreateRapidRecoveryPortalCertificate( string coreId );

		void AddCloudCertificateToStorage( X509Certificate2 certificate );

		string TrySaveValidCertificate( X509Certificate2 certificate );

		string StoreNameForCertificate( string certificateThumbprint );
		
		void RemoveAllProductCertificates();
	}
}
