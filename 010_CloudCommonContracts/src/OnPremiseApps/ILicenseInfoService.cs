/*
 * Declares a WCF contract of four POST operations marked AuthenticationMethods.None, each taking a
 * token, email or key among its arguments. Two of them add license numbers and return
 * AddLicenseNumbersResult, one reads a full key by token, and one checks a group key against core
 * phone-home data.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using Cloud.Common.Contracts.Common;
using Cloud.Common.Contracts.PhoneHome.RequestData.Core;
using Cloud.Common.Contracts.PhoneHome.RequestData.LicenseNumber;
using Cloud.Common.Contracts.PhoneHome.ResponseData.LicenseNumber;

namespace Cloud.Common.Contracts.OnPremiseApps
{
	[ServiceContract(Namespace = "http://licenseportal.example/v7/2016/03")]
	[CloudServiceContract(Namespace = "saas",
		AuthenticationMethods = AuthenticationMethods.None)]
	public interface ILicenseInfoService : ICloudService
	{
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "full-key")]
		string GetFullKeyByToken(string token);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "appliance/license-number/add")]
		AddLicenseNumbersResult AddApplianceLicenseNumber(string email, string licenseNumber);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "additional-license/Attach")]
		AddLicenseNumbersResult AttachAdditionalLicense(string key, LicenseNumbersData licenseNumbersData);

		/// <summary>
		/// Returns void but is not one-way, so the caller learns the outcome as a normal reply or
		/// as a fault.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "group-key/validate")]
		void ValidateGroupKey(string key, CorePhoneHomeData coreData);
	}
}
