/*
 * Declares app-scoped reads under certificate authentication, returning subscription, DRaaS plugin
 * configuration and DRaaS connection details. Each read is keyed by an app Guid, the same kind of
 * Guid the handshake contract's certificate upload takes.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cloud.Common.Contracts.Common;
using Cloud.Common.Contracts.DRaaSPlugin;

namespace Cloud.Common.Contracts.OnPremiseApps
{
	[ServiceContract(Namespace = "http://licenseportal.example/v7/2016/03")]
	[CloudServiceContract(Namespace = "saas",
		AuthenticationMethods = AuthenticationMethods.CertificateAuthentication)]
	public interface IOnPremiseAppsService : ICloudService
	{
		/// <summary>
		/// Each operation's only argument is this Guid, sent as the bare request body because the
		/// route has no variables.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "subscriptionInfo")]
		PortalConnectionInfo GetSubscriptionInfo(Guid appId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "draas-plugin-configuration")]
		DRaaSPluginConfiguration GetDRaaSPluginConfiguration(Guid appId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "draas-connection-info")]
		DRaaSConnectionInfo GetDRaaSConnectionInfo(Guid appId);
	}
}
