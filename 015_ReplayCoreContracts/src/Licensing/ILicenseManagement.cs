namespace Replay.Core.Contracts.Licensing
{
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Replay.Core.Contracts.Resources;
    using Replay.ServiceHost.Contracts.Hosting;
    using WCFClientBase;

    /// <summary>
    /// Describes operations for the license management service.
    /// </summary>
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("license/")]
    [Description("This interface allows working with license management service. "
        + "Through this interface, license information for the Core and a specified Agent can be retrieved. "
        + "In addition, checking the state of a phone home operation, verifying if phone home is enabled, or forcing a phone home operation can be achieved via this interface.")]
    public interface ILicenseManagement
    {
        /// <summary>
        /// Determines if the specified key is both valid and specified.
        /// </summary>
        /// <returns>True if the specified key is valid; otherwise, false.</returns>
        [WebGet(UriTemplate = "key")]
        [Description("Gets state of the key.")]
        [FaultContract(typeof(ServerError))]
        bool IsKeySpecifiedAndValid();

        /// <summary>
        /// Changes the group key.
        /// </summary>
        /// <param name="groupKey">The group key.</param>
        /// <returns>The information about group key changing.</returns>
        [WebInvoke(UriTemplate = "changeGroupKey", Method = "POST")]
        [Description("Gets new group key from the UI, validates it, and then returns the validation results.")]
        [FaultContract(typeof(ServerError))]
        ChangeGroupKeyResponse ChangeGroupKey(string groupKey);

        /// <summary>
        /// Determines if phone home is enabled.
        /// </summary>
        /// <returns>True if phone home is enabled; otherwise, false.</returns>
        [WebGet(UriTemplate = "phoneHome/isEnable")]
        [Description("Determines if the phone home operation is enabled.")]
        [FaultContract(typeof(ServerError))]
        bool IsPhoneHomeEnable();

        /// <summary>
        /// Determines whether a phone home operation is in progress.
        /// </summary>
        /// <returns>True if there is phone home operation in progress; otherwise, false.</returns>
        [WebGet(UriTemplate = "phoneHome/isInProgress")]
        [Description("Determines if the phone home operation is in progress.")]
        [FaultContract(typeof(ServerError))]
        bool IsPhoneHomeInProgress();

        /// <summary>
        /// Forces connection with License Portal immediately.
        /// </summary>
        [WebInvoke(UriTemplate = "phoneHome/force", Method = "POST")]
        [Description("Forces connection with License Portal immediately.")]
        [FaultContract(typeof(ServerError))]
        void ForcePhoneHome();

        /// <summary>
        /// Gets the core license information.
        /// </summary>
        /// <returns>Core license.</returns>
        [WebGet(UriTemplate = "core")]
        [Description("Gets core licensing information.")]
        [FaultContract(typeof(ServerError))]
        CoreLicenseInfo GetCoreLicenseInfo();

        /// <summary>
        /// Gets the agent license information.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>Agent license.</returns>
        [WebGet(UriTemplate = "agent/{agentId}")]
        [Description("Gets licensing information for the given agent.")]
        [FaultContract(typeof(ServerError))]
        AgentLicenseInfo GetAgentLicenseInfo(string agentId);

        /// <summary>
        /// Gets the license information.
        /// </summary>
        /// <returns>Core license and agents license.</returns>
        [WebGet(UriTemplate = "licenseInfo")]
        [Description("Gets licensing information for Core and all the agents")]
        [FaultContract(typeof(ServerError))]
        LicenseInfo GetLicenseInfo();

        /// <summary>
        /// Gets the license states notifications.
        /// </summary>
        /// <returns>Collection of core license and agents license state notifications.</returns>
        [WebGet(UriTemplate = "licenseStatesNotifications")]
        [Description("Gets license states notifications for Core and all the agents")]
        [FaultContract(typeof(ServerError))]
        LicenseStatesNotificationCollection GetLicenseStatesNotifications();

        /// <summary>
        /// Gets license constraints info
        /// </summary>
        /// <returns>Collection of constraints with description of constraint usage.</returns>
        [WebGet(UriTemplate = "constraintsInfo")]
        [Description("Gets description for all enabled constraints")]
        [FaultContract(typeof(ServerError))]
        ConstraintStateCollection GetLicenseConstraintsInfo();

        /// <summary>
        /// Gets license contraints
        /// </summary>
        /// <returns>Collection of constraits.</returns>
        [WebGet(UriTemplate = "licenseConstraints")]
        [Description("Gets all enabled constraints")]
        [FaultContract(typeof(ServerError))]
        ConstraintCollection GetLicenseConstraints();

        /// <summary>
        /// Add appliance license number.
        /// </summary>
        /// <returns>The information about group key changing.</returns>
        [WebInvoke(UriTemplate = "addApplianceLicense/{email}/{licenseNumber}", Method = "POST")]
        [Description("Gets email and license number from the UI, calls license portal to validate it, receives and applies new license key.")]
        [FaultContract(typeof(ServerError))]
        ChangeGroupKeyResponse AddApplianceLicenseNumber(string email, string licenseNumber);

        /// <summary>
        /// Attach additional license.
        /// </summary>
        /// <param name="licenseNumber">
        /// The license number.
        /// </param>
        /// <returns>
        /// The information about group key changing.
        /// </returns>
        [WebInvoke(UriTemplate = "attachAdditionalLicense/{licenseNumber}", Method = "POST")]
        [Description("Gets new license number keys from the UI, calls license portal to validate it, receives and applies new license key.")]
        [FaultContract(typeof(ServerError))]
        ChangeGroupKeyResponse AttachAdditionalLicense(string licenseNumber);

        /// <summary>
        /// Determines if the specified license key is phone home key.
        /// </summary>
        /// <param name="licenseKey">The license key.</param>
        /// <returns>True if license key is phone home key; otherwise, false.</returns>
        [WebInvoke(UriTemplate = "isPhoneHomeKey", Method = "POST")]
        [Description("Determines if the specified license key is phone home key.")]
        [FaultContract(typeof(ServerError))]
        bool IsPhoneHomeKey(string licenseKey);

        /// <summary>
        /// Determines if the specified license key is phone home key or license number.
        /// </summary>
        /// <param name="licenseKey">The license key or license number.</param>
        /// <returns>True if license key is phone home key or license number; otherwise, false.</returns>
        [WebInvoke(UriTemplate = "isPhoneHomeKeyOrLicenseNumber", Method = "POST")]
        [Description("Determines if the specified license key is phone home key or license number.")]
        [FaultContract(typeof(ServerError))]
        bool IsPhoneHomeKeyOrLicenseNumber(string licenseKey);

        /// <summary>
        /// Determines if the Privacy Policy has been accepted.
        /// </summary>
        /// <returns>True if specified has been accepted; otherwise, false.</returns>
        [WebGet(UriTemplate = "getPrivacyPolicy")]
        [Description("Determines if the Privacy Policy has been accepted.")]
        [FaultContract(typeof(ServerError))]
        PrivacyPolicy GetPrivacyPolicy();

        /// <summary>
        /// Changes privacy policy acceptance.
        /// </summary>
        /// <param name="privacyPolicy">Privacy policy acceptance flag.</param>
        [WebInvoke(UriTemplate = "changePrivacyPolicy", Method = "POST")]
        [Description("Changes privacy policy acceptance.")]
        [FaultContract(typeof(ServerError))]
        void ChangePrivacyPolicy(PrivacyPolicy privacyPolicy);

        /// <summary>
        /// Determines if the specified license key has VM Only license.
        /// </summary>
        /// <param name="licenseKey">The license key.</param>
        /// <returns>True if license key is phone home key; otherwise, false.</returns>
        [WebInvoke(UriTemplate = "isVMOnlyLicense", Method = "POST")]
        [Description("Determines if the specified license key has VM Only license.")]
        [FaultContract(typeof(ServerError))]
        bool IsVMOnlyLicenseKey(string licenseKey);
    }
}
