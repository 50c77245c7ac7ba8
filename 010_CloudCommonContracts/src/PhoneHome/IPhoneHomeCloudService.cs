namespace Cloud.Common.Contracts.PhoneHome
{
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using Cloud.Common.Contracts.Common;
    using Cloud.Common.Contracts.PhoneHome.RequestData;
    using Cloud.Common.Contracts.PhoneHome.RequestData.Agent;
    using Cloud.Common.Contracts.PhoneHome.RequestData.Core;
    using Cloud.Common.Contracts.PhoneHome.RequestData.Hypervisor;
    using Cloud.Common.Contracts.PhoneHome.RequestData.LicenseNumber;
    using Cloud.Common.Contracts.PhoneHome.ResponseData;
    using Cloud.Common.Contracts.PhoneHome.ResponseData.LicenseNumber;

    /// <summary>
    /// Available methods for PhoneHome service.
    /// </summary>
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    [CloudServiceContract(Namespace = "saas", AuthenticationMethods = AuthenticationMethods.CertificateAuthentication)]
    public interface IPhoneHomeCloudService : ICloudService
    {
        /// <summary>
        ///  Heartbeat operation defined for version 1.0.0.38 of Phone Home service.
        /// </summary>
        /// <param name="key">
        ///  The key of the system.
        /// </param>
        /// <param name="coreData">
        ///  The data about appliance including the core itself.
        /// </param>
        /// <param name="agentsData">
        ///  The data about agents on the appliance.
        /// </param>
        /// <param name="hypervisorsData">
        ///  The data about a hypervisor that contains agents that were included into agentsData argument.
        /// </param>
        /// <returns>
        ///  The heartbeat result that represents the changes in Phone Home.
        /// </returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/v6/heartbeat")]
        HeartBeatResult Heartbeat(string key, CorePhoneHomeData coreData, AgentPhoneHomeData[] agentsData, HypervisorPhoneHomeData[] hypervisorsData = null);

        /// <summary>
        ///  Get the full registration key operation defined for version 1.0.0.38 of Phone Home service.
        /// </summary>
        /// <param name="token">
        ///  The short system key to get full key from.
        /// </param>
        /// <returns>
        ///  The full registration key or null.
        /// </returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/full-key")]
        string GetFullKeyByToken(string token);

        /// <summary>
        /// The operation which adds LicenseNumber added by the wizard during appliance registration.
        /// </summary>
        /// <param name="email">The user's email used in the registration wizard.</param>
        /// <param name="licenseNumber">The license number added by the user.</param>
        /// <returns>The contract with additional license-numbers encoded.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/appliance/license-number/add")]
        AddLicenseNumbersResult AddApplianceLicenseNumber(string email, string licenseNumber);

        /// <summary>
        /// The operation which attaches actual LicenseNumber to the appliances.
        /// </summary>
        /// <param name="key">The key of the appliance that communicates to the cloud.</param>
        /// <param name="licenseNumbersData">The license-numbers collected.</param>
        /// <returns>The contract with additional license-numbers encoded.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/additional-license/Attach")]
        AddLicenseNumbersResult AttachAdditionalLicense(string key, LicenseNumbersData licenseNumbersData);

        /// <summary>
        /// The operation which validates core's group key during registration and during launch of the core.
        /// </summary>
        /// <param name="key">The registration key of the system.</param>
        /// <param name="coreData">The data about appliance including the core itself.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/group-key/validate")]
        void ValidateGroupKey(string key, CorePhoneHomeData coreData);

        #region API version 7
        /// <summary>
        /// The operation which does the same thing as the common Heartbeat call but for version 7 of API.
        /// </summary>
        /// <param name="key">The registration key of the system.</param>
        /// <param name="coreData">The data about appliance including the core itself.</param>
        /// <param name="agentsData">The data about agents on the appliance.</param>
        /// <param name="hypervisorsData">The data about a hypervisor that contains agents that were included into agentsData argument.</param>
        /// <returns>The heartbeat result that represents the changes in Phone Home.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/v7/heartbeat")]
        HeartBeatResult HeartbeatV7(string key, CorePhoneHomeData coreData, AgentPhoneHomeData[] agentsData, HypervisorPhoneHomeData[] hypervisorsData);
        #endregion

        #region API version 7.0.1
        /// <summary>
        /// The operation which does the same thing as the previous Heartbeat call but for version 7.0.1 of API.
        /// This operation doesn't use arrays, but encapsulates all data into one PhoneHomeData object.
        /// </summary>
        /// <param name="data">The phone-home contract.</param>
        /// <returns>The heartbeat result.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/v7.0.1/heartbeat")]
        HeartBeatResult HeartbeatV71(PhoneHomeData data);
        #endregion
    }
}
