using System;
using System.Runtime.Serialization;
using System.Net;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Configuration for backup service host serving static web content.
	/// </summary>
	[DataContractAttribute(
		Name = "webHostConfiguration",
		Namespace = CommonNamespaces.ApiDocumentation )]
	[KnownType( typeof( WebServerConfiguration ) )]
	[Serializable]
	public class WebHostConfiguration
	{
		/// <summary>
		/// Always stored with a trailing backslash.
		/// </summary>
		private string _physicalPath;

		/// <summary>
		/// Gets or sets root directory being served by host.
		/// </summary>
		[DataMemberAttribute(
			Name = "physicalPath" )]
		public string PhysicalPath
		{
			get { return _physicalPath; }
			// A null value makes FormatPath throw NullReferenceException.
			set { _physicalPath = FormatPath( value ); }
		}

		/// <summary>
		/// Gets or sets application virtual path of host.
		/// </summary>
		[DataMemberAttribute(
			Name = "virtualPath" )]
		public string VirtualPath
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets whether access to child resources requires authentication.
		/// </summary>
		[DataMemberAttribute(
			Name = "requireAuthentication" )]
		public bool RequireAuthentication
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets whether service should list directory content when default document doesn't exist.
		/// </summary>
		[DataMemberAttribute(
			Name = "disableDirectoryListing" )]
		public bool DisableDirectoryListing
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets name of this physical path.
		/// </summary>
		[DataMemberAttribute(
			Name = "name" )]
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Returns ID by which client can identify content of this configuration.
		/// </summary>
		public string AppId
		{
			// The ID depends on the case-insensitive virtual path only. String.GetHashCode is not
			// guaranteed to be the same across runtimes or processes, so the ID is not a durable
			// key. A null VirtualPath throws here.
			get { return VirtualPath.ToLowerInvariant().GetHashCode().ToString( "x", CultureInfo.InvariantCulture ); }
		}

		/// <summary>
		/// Initializes configuration using given parameters.
		/// </summary>
		public WebHostConfiguration( string physicalPath, string virtualPath )
		{
			PhysicalPath = physicalPath;
			VirtualPath = virtualPath;
		}

		/// <summary>
		/// Default configuration serves "coreadmin\" at the virtual path "admin".
		/// </summary>
		public WebHostConfiguration() : this( "coreadmin", "admin" )
		{
		}

		private static string FormatPath( string path )
		{
			// Adds the separator only when it is missing: "web" becomes "web\", while "web\" stays
			// as it is.
			if( !path.EndsWith( @"\", StringComparison.OrdinalIgnoreCase ) )
			{
				return path + @"\";
			}

			return path;
		}
	}

	/// <summary>
	/// Collection of configurations of web host configurations.
	/// </summary>
	[CollectionDataContractAttribute(
		Name = "webHostConfigurationCollection",
		Namespace = CommonNamespaces.ApiDocumentation )]
	[Serializable]
	public class WebHostConfigurationCollection : Collection<WebHostConfiguration>
	{

	}

	/// <summary>
	/// Provides configuration parameters for common backup service host that serves static web content.
	/// </summary>
	[DataContractAttribute( 
		Name = "webServerConfig", 
		Namespace = CommonNamespaces.ApiDocumentation )]
	[Serializable]
	public class WebServerConfiguration : WebHostConfiguration
	{
		private const string _DefaultBaseUriTemplate = "https://{0}:{1}/";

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
		/// Gets or sets additional sub-services configurations that will be added to this configuration during "expand" operation.
		/// </summary>
		[DataMemberAttribute(
			Name = "secondaryEndpoints" )]
		public WebHostConfigurationCollection SecondaryEndpoints
		{
			get;
			set;
		}

		/// <summary>
		/// Returns host name, on which the service is running.
		/// </summary>
		public string HostName
		{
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
		/// Initializes configuration using given parameters.
		/// </summary>
		public WebServerConfiguration( string physicalRoot, string virtualRoot )
		{
			// Only NTLM by default, which is narrower than the service host defaults.
			AuthenticationSchemes = AuthenticationSchemes.Ntlm;

			// Must run before any use of HostName or Port, which read ServiceBaseAddress.
			AssignServiceBaseAddress( 8006 );
			// The physical root is made relative to the executing assembly's directory, so
			// "coreadmin" becomes "<dir>\coreadmin\".
			PhysicalPath = Path.Combine( GetExecutingPath(), string.Format( CultureInfo.InvariantCulture,
					@"{0}\", physicalRoot ) );
			// Example: "admin" yields "/ralridor/admin/".
			VirtualPath = string.Format( CultureInfo.InvariantCulture, "/{0}/{1}/", "ralridor", virtualRoot );
			RequestProcessorConfiguration = new RequestProcessorConfiguration();
			// The suffix becomes "HttpRequestProcessor.WebServer".
			RequestProcessorConfiguration.LoggerName += "WebServer";

			// Starts empty rather than null; deserialization can still set it to null, and
			// GetEndpoints allows for that.
			SecondaryEndpoints = new WebHostConfigurationCollection();
		}

		public WebServerConfiguration() : this( "coreadmin", "admin" )
		{
		}

		/// <summary>
		/// Assign service base address from given port.
		/// </summary>
		/// <param name="port">Port for new base address.</param>
		/// <param name="hostName">Host name for new base address.</param>
		public void AssignServiceBaseAddress( int port, string hostName = null )
		{
			ServiceBaseAddress = FormatServiceBaseAddress( port, hostName );
		}

		/// <summary>
		/// Unlike ServiceHostConfiguration, the hostName argument is honored when given.
		/// </summary>
		public static Uri FormatServiceBaseAddress(int port, string hostName = null)
		{
			return new Uri( string.Format( CultureInfo.InvariantCulture,
				   _DefaultBaseUriTemplate, hostName ?? Environment.MachineName, port ) );
		}
		

		/// <summary>
		/// Returns uniquely identified endpoint configurations embedded in this configuration.
		/// </summary>
		public IDictionary<string, WebHostConfiguration> GetEndpoints()
		{
			// Keys are virtual paths compared case-sensitively, and this configuration is always
			// present under its own path.
			Dictionary<string, WebHostConfiguration> valuePairs = new Dictionary<string, WebHostConfiguration>() { { VirtualPath, this } };
			if( SecondaryEndpoints != null && SecondaryEndpoints.Any() )
			{
				foreach( var endpoint in SecondaryEndpoints )
				{
					// Add throws ArgumentException when a secondary endpoint has the same virtual
					// path as the primary or as another secondary, or when its path is null.
					valuePairs.Add( endpoint.VirtualPath, endpoint );
				}
			}

			return valuePairs;
		}

		private static string GetExecutingPath()
		{
			// CodeBase is a file URI, so it is converted to a local path before the directory is
			// taken.
			Uri uri = new Uri( Assembly.GetExecutingAssembly().CodeBase );
			return Path.GetDirectoryName( uri.LocalPath );
		}
	}
}
