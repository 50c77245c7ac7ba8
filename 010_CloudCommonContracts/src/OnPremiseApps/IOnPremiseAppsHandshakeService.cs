/*
 * Declares the two POST operations of the handshake contract, marked AuthenticationMethods.None.
 * One stores a client certificate for an app Guid, and the other takes PhoneHomeData and returns a
 * HeartBeatResult.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cloud.Common.Contracts.Common;
using Cloud.Common.Contracts.PhoneHome.RequestData;
using Cloud.Common.Contracts.PhoneHome.ResponseData;

namespace Cloud.Common.Contracts.OnPremiseApps
{
	[ServiceContract(Namespace = "http://licenseportal.example/v7/2016/03")]
	[CloudServiceContract(Namespace = "saas",
		AuthenticationMethods = AuthenticationMethods.None)]
	public interface IOnPremiseAppsHandshakeService : ICloudService
	{
		/// <summary>
		/// The certificate travels as a byte array, which data contract serializers encode as
		/// base64.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "clientCertificate")]
		void UploadClientCertificate(Guid appId, byte[] certificate);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "phone-home")]
		HeartBeatResult PhoneHome(PhoneHomeData licensePhoneHomeData);
	}
}
