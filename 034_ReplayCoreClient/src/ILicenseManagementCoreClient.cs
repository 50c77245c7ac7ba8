using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Core.Contracts.Licensing;
using WCFClientBase;

namespace Replay.Core.Client
{
	public interface ILicenseManagementCoreClient
	{
		#region ResetConnection
		/// <summary>
		/// Closes connection to physical license server which was open since last call of AcquireLicenseServer.
		/// </summary>
		void ResetConnection();
		#endregion

		#region IsKeySpecifiedAndValid
		/// <summary>
		/// Checks if license key was specified.
		/// </summary>
		/// <returns>True if license key was specified.</returns>
		bool IsKeySpecifiedAndValid();
		/// <summary>
		/// Checks if license key was specified.
		/// </summary>
		/// <returns>True if license key was specified.</returns>
		Task<bool> StartIsKeySpecifiedAndValid();
		/// <summary>
		/// Checks if license key was specified.
		/// </summary>
		/// <returns>True if license key was specified.</returns>
		CachedResponse<bool> CachedIsKeySpecifiedAndValid(string knownETag);
		/// <summary>
		/// Checks if license key was specified.
		/// </summary>
		/// <returns>True if license key was specified.</returns>
		Task<CachedResponse<bool>> StartCachedIsKeySpecifiedAndValid(string knownETag);
		#endregion

		#region ChangeGroupKey
		/// <summary>
		/// Changes the group key of the current license.
		/// </summary>
		/// <returns>Result of the change.</returns>
		Replay.Core.Contracts.Licensing.ChangeGroupKeyResponse ChangeGroupKey(string groupKey);
		/// <summary>
		/// Changes the group key of the current license.
		/// </summary>
		/// <returns>Result of the change.</returns>
		Task<ChangeGroupKeyResponse> StartChangeGroupKey(string groupKey);
		#endregion

		#region IsPhoneHomeEnable
		/// <summary>
		/// Checks is phone home process is enable.
		/// </summary>
		/// <returns><b>true</b> if phone home is enable; otherwise, <b>false</b>.</returns>
		bool IsPhoneHomeEnable();
		/// <summary>
		/// Checks is phone home process is enable.
		/// </summary>
		/// <returns><b>true</b> if phone home is enable; otherwise, <b>false</b>.</returns>
		Task<bool> StartIsPhoneHomeEnable();
		/// <summary>
		/// Checks is phone home process is enable.
		/// </summary>
		/// <returns><b>true</b> if phone home is enable; otherwise, <b>false</b>.</returns>
		CachedResponse<bool> CachedIsPhoneHomeEnable(string knownETag);
		/// <summary>
		/// Checks is phone home process is enable.
		/// </summary>
		/// <returns><b>true</b> if phone home is enable; otherwise, <b>false</b>.</returns>
		Task<CachedResponse<bool>> StartCachedIsPhoneHomeEnable(string knownETag);
		#endregion

		#region IsPhoneHomeInProgress
		/// <summary>
		/// Determines whether the phone home is in progress.
		/// </summary>
		/// <returns><c>true</c> if phone home is in progress; otherwise, <c>false</c>.</returns>
		bool IsPhoneHomeInProgress();
		/// <summary>
		/// Determines whether the phone home is in progress.
		/// </summary>
		/// <returns><c>true</c> if phone home is in progress; otherwise, <c>false</c>.</returns>
		Task<bool> StartIsPhoneHomeInProgress();
		/// <summary>
		/// Determines whether the phone home is in progress.
		/// </summary>
		/// <returns><c>true</c> if phone home is in progress; otherwise, <c>false</c>.</returns>
		CachedResponse<bool> CachedIsPhoneHomeInProgress(string knownETag);
		/// <summary>
		/// Determines whether the phone home is in progress.
		/// </summary>
		/// <returns><c>true</c> if phone home is in progress; otherwise, <c>false</c>.</returns>
		Task<CachedResponse<bool>> StartCachedIsPhoneHomeInProgress(string knownETag);
		#endregion

		#region ForcePhoneHome
		/// <summary>
		/// Forces the phone home.
		/// If previous phone home was successful does nothing.
		/// If previous phone home process was finished with errors tries to forcefully update number of available agents.
		/// </summary>
		void ForcePhoneHome();
		/// <summary>
		/// Forces the phone home.
		/// If previous phone home was successful does nothing.
		/// If previous phone home process was finished with errors tries to forcefully update number of available agents.
		/// </summary>
		Task StartForcePhoneHome();
		#endregion

		#region GetCoreLicenseInfo
		/// <summary>
		/// Gets the core license info.
		/// </summary>
		Replay.Core.Contracts.Licensing.CoreLicenseInfo GetCoreLicenseInfo();
		/// <summary>
		/// Gets the core license info.
		/// </summary>
		Task<CoreLicenseInfo> StartGetCoreLicenseInfo();
		/// <summary>
		/// Gets the core license info.
		/// </summary>
		CachedResponse<CoreLicenseInfo> CachedGetCoreLicenseInfo(string knownETag);
		/// <summary>
		/// Gets the core license info.
		/// </summary>
		Task<CachedResponse<CoreLicenseInfo>> StartCachedGetCoreLicenseInfo(string knownETag);
		#endregion

		#region GetAgentLicenseInfo
		/// <summary>
		/// Gets the license info.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		Replay.Core.Contracts.Licensing.AgentLicenseInfo GetAgentLicenseInfo(string agentId);
		/// <summary>
		/// Gets the license info.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		Task<AgentLicenseInfo> StartGetAgentLicenseInfo(string agentId);
		/// <summary>
		/// Gets the license info.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		CachedResponse<AgentLicenseInfo> CachedGetAgentLicenseInfo(string agentId, string knownETag);
		/// <summary>
		/// Gets the license info.
		/// </summary>
		/// <param name="agentId">The agent id.</param>
		Task<CachedResponse<AgentLicenseInfo>> StartCachedGetAgentLicenseInfo(string agentId, string knownETag);
		#endregion

		#region GetLicenseInfo
		/// <summary>
		/// Gets the license info.
		/// </summary>
		Replay.Core.Contracts.Licensing.LicenseInfo GetLicenseInfo();
		/// <summary>
		/// Gets the license info.
		/// </summary>
		Task<LicenseInfo> StartGetLicenseInfo();
		/// <summary>
		/// Gets the license info.
		/// </summary>
		CachedResponse<LicenseInfo> CachedGetLicenseInfo(string knownETag);
		/// <summary>
		/// Gets the license info.
		/// </summary>
		Task<CachedResponse<LicenseInfo>> StartCachedGetLicenseInfo(string knownETag);
		#endregion

		#region GetLicenseStatesNotifications
		/// <summary>
		/// Loads information about current license.
		/// </summary>
		/// <returns>
		/// License status.
		/// </returns>
		Replay.Core.Contracts.Licensing.LicenseStatesNotificationCollection GetLicenseStatesNotifications();
		/// <summary>
		/// Loads information about current license.
		/// </summary>
		/// <returns>
		/// License status.
		/// </returns>
		Task<LicenseStatesNotificationCollection> StartGetLicenseStatesNotifications();
		/// <summary>
		/// Loads information about current license.
		/// </summary>
		/// <returns>
		/// License status.
		/// </returns>
		CachedResponse<LicenseStatesNotificationCollection> CachedGetLicenseStatesNotifications(string knownETag);
		/// <summary>
		/// Loads information about current license.
		/// </summary>
		/// <returns>
		/// License status.
		/// </returns>
		Task<CachedResponse<LicenseStatesNotificationCollection>> StartCachedGetLicenseStatesNotifications(string knownETag);
		#endregion

		#region GetLicenseConstraintsInfo
		/// <summary>
		/// Loads information about current license constraints
		/// </summary>
		/// <returns>
		/// Information about current license constraints
		/// </returns>
		Replay.Core.Contracts.Licensing.ConstraintStateCollection GetLicenseConstraintsInfo();
		/// <summary>
		/// Loads information about current license constraints
		/// </summary>
		/// <returns>
		/// Information about current license constraints
		/// </returns>
		Task<ConstraintStateCollection> StartGetLicenseConstraintsInfo();
		/// <summary>
		/// Loads information about current license constraints
		/// </summary>
		/// <returns>
		/// Information about current license constraints
		/// </returns>
		CachedResponse<ConstraintStateCollection> CachedGetLicenseConstraintsInfo(string knownETag);
		/// <summary>
		/// Loads information about current license constraints
		/// </summary>
		/// <returns>
		/// Information about current license constraints
		/// </returns>
		Task<CachedResponse<ConstraintStateCollection>> StartCachedGetLicenseConstraintsInfo(string knownETag);
		#endregion

		#region GetLicenseConstraints
		/// <summary>
		/// Gets current license constraints.
		/// </summary>
		/// <returns>Current license constraints. <c>null</c> if license key was not specified.</returns>
		/// <exception cref="FaultException{ServiceFaultException}">
		/// If license key was not specified
		/// </exception>
		Replay.Core.Contracts.Licensing.ConstraintCollection GetLicenseConstraints();
		/// <summary>
		/// Gets current license constraints.
		/// </summary>
		/// <returns>Current license constraints. <c>null</c> if license key was not specified.</returns>
		/// <exception cref="FaultException{ServiceFaultException}">
		/// If license key was not specified
		/// </exception>
		Task<ConstraintCollection> StartGetLicenseConstraints();
		/// <summary>
		/// Gets current license constraints.
		/// </summary>
		/// <returns>Current license constraints. <c>null</c> if license key was not specified.</returns>
		/// <exception cref="FaultException{ServiceFaultException}">
		/// If license key was not specified
		/// </exception>
		CachedResponse<ConstraintCollection> CachedGetLicenseConstraints(string knownETag);
		/// <summary>
		/// Gets current license constraints.
		/// </summary>
		/// <returns>Current license constraints. <c>null</c> if license key was not specified.</returns>
		/// <exception cref="FaultException{ServiceFaultException}">
		/// If license key was not specified
		/// </exception>
		Task<CachedResponse<ConstraintCollection>> StartCachedGetLicenseConstraints(string knownETag);
		#endregion

		#region AddApplianceLicenseNumber
		/// <summary>
		/// Check if the license number exists, if it is active, hasn't been used with and matches the given software version. If all the checks are passed the license is assigned.
		/// </summary>
		/// <param name="email">User's email</param>
		/// <param name="licenseNumber">License number that will be validated</param>
		/// <returns>Result of assigning the license to the current appliance</returns>
		Replay.Core.Contracts.Licensing.ChangeGroupKeyResponse AddApplianceLicenseNumber(string email, string licenseNumber);
		/// <summary>
		/// Check if the license number exists, if it is active, hasn't been used with and matches the given software version. If all the checks are passed the license is assigned.
		/// </summary>
		/// <param name="email">User's email</param>
		/// <param name="licenseNumber">License number that will be validated</param>
		/// <returns>Result of assigning the license to the current appliance</returns>
		Task<ChangeGroupKeyResponse> StartAddApplianceLicenseNumber(string email, string licenseNumber);
		#endregion

		#region AttachAdditionalLicense
		/// <summary>
		/// Attaches an additional license.
		/// </summary>
		/// <param name="licenseNumber">The license number.</param>
		Replay.Core.Contracts.Licensing.ChangeGroupKeyResponse AttachAdditionalLicense(string licenseNumber);
		/// <summary>
		/// Attaches an additional license.
		/// </summary>
		/// <param name="licenseNumber">The license number.</param>
		Task<ChangeGroupKeyResponse> StartAttachAdditionalLicense(string licenseNumber);
		#endregion
		#region IsPhoneHomeKey
		/// <summary>
		/// Check if the license key is compatible with phone home process
		/// </summary>
		/// <param name="licenseKey">License key that will be validated</param>
		bool IsPhoneHomeKey(string licenseKey);
		/// <summary>
		/// Check if the license key is compatible with phone home process
		/// </summary>
		/// <param name="licenseKey">License key that will be validated</param>
		Task<bool> StartIsPhoneHomeKey(string licenseKey);
		#endregion
		#region IsPhoneHomeKeyOrLicenseNumber
		/// <summary>
		/// Check if the license key or license number is compatible with phone home process
		/// </summary>
		/// <param name="licenseKey">License key that will be validated</param>
		bool IsPhoneHomeKeyOrLicenseNumber(string licenseKey);
		/// <summary>
		/// Check if the license key or license number is compatible with phone home process
		/// </summary>
		/// <param name="licenseKey">License key that will be validated</param>
		Task<bool> StartIsPhoneHomeKeyOrLicenseNumber(string licenseKey);
		#endregion

		#region GetPrivacyPolicy
		/// <summary>
		/// Gets the privacy policy.
		/// </summary>
		Replay.Core.Contracts.Licensing.PrivacyPolicy GetPrivacyPolicy();
		/// <summary>
		/// Gets the privacy policy.
		/// </summary>
		Task<PrivacyPolicy> StartGetPrivacyPolicy();
		/// <summary>
		/// Gets the privacy policy.
		/// </summary>
		CachedResponse<PrivacyPolicy> CachedGetPrivacyPolicy(string knownETag);
		/// <summary>
		/// Gets the privacy policy.
		/// </summary>
		Task<CachedResponse<PrivacyPolicy>> StartCachedGetPrivacyPolicy(string knownETag);
		#endregion

		#region ChangePrivacyPolicy
		/// <summary>
		/// Changes the privacy policy.
		/// </summary>
		/// <param name="privacyPolicy">The privacy policy.</param>
		void ChangePrivacyPolicy(PrivacyPolicy privacyPolicy);
		/// <summary>
		/// Changes the privacy policy.
		/// </summary>
		/// <param name="privacyPolicy">The privacy policy.</param>
		Task StartChangePrivacyPolicy(PrivacyPolicy privacyPolicy);
		#endregion
		#region IsVMOnlyLicenseKey
		/// <summary>
		/// Checks if the license key is for VM usage only
		/// </summary>
		/// <param name="licenseKey">License key that will be validated</param>
		bool IsVMOnlyLicenseKey(string licenseKey);
		/// <summary>
		/// Checks if the license key is for VM usage only
		/// </summary>
		/// <param name="licenseKey">License key that will be validated</param>
		Task<bool> StartIsVMOnlyLicenseKey(string licenseKey);
		#endregion
  }
}
