using System.ComponentModel;
using System.Net;
using System.Runtime.Remoting.Messaging;
using System.ServiceModel;
using System.ServiceModel.Web;
using WCFClientBase;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary> This interface allows working with the Service Host. Through
	/// this interface, the configuration for a server listening for incoming
	/// REST calls can be set or retrieved. </summary>
	[ServiceContract(Namespace = "http://vendor.example/management/api/2010/05")]
	[Description("This interface allows working with the Service Host. Through " +
				 "this interface, the configuration for a server listening for " +
				 "incoming REST calls can be set or retrieved.")]
	[ManagementServiceAttribute("servicehost/")]
	public interface IServiceHostManagement
	{
		/// <summary> Gets current configuration of a server that listens for
		/// incoming REST calls. </summary>
		[WebGet(UriTemplate = "config")]
		[Description("Gets current configuration of a server that listens for " +
					 "incoming REST calls.")]
		[FaultContract(typeof(ServerError))]
		ServiceHostConfiguration GetConfiguration();

		/// <summary> Sets current configuration of a server that listens for
		/// incoming REST calls. </summary>
		[WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "config")]
		[Description("Sets current configuration of a server that listens for " +
					 "incoming REST calls.")]
		[FaultContract(typeof(ServerError))]
		void SetConfiguration(ServiceHostConfiguration config);

		/// <summary> Allows to verify if listening server is configured
		/// properly and able to receive incoming REST calls. </summary>
		[WebGet(UriTemplate = "verify")]
		[Description("Allows to verify if listening server is configured " +
					 "properly and able to receive incoming REST calls.")]
		[FaultContract(typeof(ServerError))]
		void VerifyConnection();

		/// <summary> Immediately restarts a server that listens for incoming
		/// REST calls. </summary>
		[WebInvoke(Method = "PUT", UriTemplate = "restart")]
		[OneWay]
		[Description("Immediately restarts a server that listens for incoming " +
					 "REST calls.")]
		[FaultContract(typeof(ServerError))]
		void Restart();

		/// <summary> Gets the current version of the REST API. </summary>
		[WebGet(UriTemplate = "apiVersion")]
		[Description("Gets the current version of the REST API.")]
		[FaultContract(typeof(ServerError))]
		ApiVersionInfo GetApiVersionInfo();
	} // End of the IServiceHostManagement interface.
}
