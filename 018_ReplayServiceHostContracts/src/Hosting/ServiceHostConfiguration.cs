using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Net;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Common namespaces shared between backup services.
	/// </summary>
	public static class CommonNamespaces
	{
		/// <summary>
		/// Common namespace for API used to control backup service host.
		/// </summary>
		public const string ApiDocumentation = "http://ralridor.com/management/api/2010/05";
	}

	/// <summary>
	/// Provides configuration parameters for common backup service host.
	/// </summary>
	[DataContractAttribute(
		Name = "serviceHostConfig",
		Namespace = CommonNamespaces.ApiDocumentation )]
	[Serializable]
	public class ServiceHostConfiguration
	{
		private const string _DefaultServiceBaseAddressTemplate = "https://{0}:{1}/ralridor/api/";

		/// <summary>
		/// Not a data member, so it is not serialized; after deserialization it is restored only
		/// when AssignServiceBaseAddress runs again.
		/// </summary>
		private Uri _baseUri;

		/// <summary>
		/// Gets base URI of this service host.
		/// </summary>
		public Uri BaseUri
		{
			get { return _baseUri; }
		}

		/// <summary>
		/// Gets or sets base address on which the service is listening for requests.
		/// </summary>
		[DataMemberAttribute(
			Name = "serviceAddress" )]
		public Uri ServiceBaseAddress
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the authentication schemes used to authenticate clients.
		/// </summary>
		[DataMemberAttribute(
			Name = "authenticationSchemes" )]
		public AuthenticationSchemes AuthenticationSchemes
		{
			get;
			set;
		}

		/// <summary>
		/// Additional configuration for request processor.
		/// </summary>
		[DataMemberAttribute(
			Name = "requestProcessorConfiguration" )]
		public RequestProcessorConfiguration RequestProcessorConfiguration
		{
			get;
			set;
		}

		/// <summary>
		/// Returns host  , on which the service is running.
		/// </summary>
		public string HostName
		{
			// Throws NullReferenceException when ServiceBaseAddress has been set to null.
			get { return ServiceBaseAddress.Host; }
		}

		/// <summary>
		/// Returns port, on which the service is running.
		/// </summary>
		public int Port
		{
			get { return ServiceBaseAddress.Port; }
		}

		/// <summary>
		/// Initializes configuration, using default parameters.
		/// </summary>
		public ServiceHostConfiguration()
		{
			// Default port 8006 on the local machine name.
			AssignServiceBaseAddress( 8006 );

			// Defaults allow NTLM, Basic and anonymous access together.
			AuthenticationSchemes = AuthenticationSchemes.Ntlm |
				AuthenticationSchemes.Basic | AuthenticationSchemes.Anonymous;

			RequestProcessorConfiguration = new RequestProcessorConfiguration();
			// The suffix becomes "HttpRequestProcessor.ServiceHost".
			RequestProcessorConfiguration.LoggerName += "ServiceHost";
		}

		/// <summary>
		/// Assign service base address from given port.
		/// </summary>
		/// <param name="port">Port for new base address.</param>
		/// <param name="hostName">Host name for new base address.</param>
		public void AssignServiceBaseAddress( int port, string hostName = null )
		{
			// Both URIs below use hostName when given, otherwise the machine name.
			_baseUri = new Uri( string.Format( CultureInfo.InvariantCulture,
				"https://{0}:{1}/", hostName ?? Environment.MachineName, port ) );

			// ServiceBaseAddress uses the same host as BaseUri.
			ServiceBaseAddress = new Uri(
				string.Format( CultureInfo.InvariantCulture,
				_DefaultServiceBaseAddressTemplate,
				hostName ?? Environment.MachineName, port ) );
		}
	}
}
