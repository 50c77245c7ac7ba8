namespace Replay.Core.Contracts.Licensing
{
    using System;
    using System.Collections.Generic;
    using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts;
    using global::Cloud.Common.Contracts.PhoneHome.RequestData;
    using global::Cloud.Common.Contracts.PhoneHome.RequestData.Core;
    using global::Cloud.Common.Contracts.PhoneHome.ResponseData;
    using HeartBeatResult = global::Cloud.Common.Contracts.PhoneHome.ResponseData.HeartBeatResult;
    using Replay.Common.Contracts.Metadata;
    using Replay.Core.Contracts.Replication;
    using Replay.Core.Contracts.Transfer;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// Describes operations on the license service.
    /// </summary>
    public interface ILicenseService :
        IConfigurableService<LicenseConfiguration>,
        IService,
        IDisposable,
        IBackupableService
    {
        /// <summary>
        /// Occurs when license constraints have been changed.
        /// </summary>
        event EventHandler<LicenseConstraintsChangedEventArgs> LicenseConstraintsHasBeenChanged;

        /// <summary>
        /// Occurs when group key had been changed.
        /// </summary>
        event EventHandler<LicenseKeyChangedEventArgs> GroupKeyHasBeenChanged;

        /// <summary>
        /// Occurs when the license key phone home is force called.
        /// </summary>
        event EventHandler<LicenseKeyChangedEventArgs> ForcePhoneHomeCalled;

        /// <summary>
        /// Occurs when privacy policy changed.
        /// </summary>
        event EventHandler<PrivacyPolicyChangedEventArgs> PrivacyPolicyChanged;

        /// <summary>
        /// Occurs when polling interval changed.
        /// </summary>
        event EventHandler<PollingIntervalEventArgs> PollingIntervalChanged;

        /// <summary>
        /// Gets a value indicating whether key is valid and specified.
        /// </summary>
        bool IsKeySpecifiedAndValid { get; }

        /// <summary>
        /// Gets a value indicating whether phone home is enabled.
        /// </summary>
        bool IsPhoneHomeEnable { get; }

        /// <summary>
        /// Gets a value indicating whether phone home is in progress.
        /// </summary>
        bool IsPhoneHomeInProgress { get; }

        /// <summary>
        /// Gets the constraints.
        /// </summary>
        IEnumerable<LicenseConstraint> Constraints { get; }

        /// <summary>
        /// Gets the group id.
        /// </summary>
        Guid GroupId { get; }

        /// <summary>
        /// Gets the type of the product.
        /// </summary>
        /// <value>The type of the product.</value>
        ProductType ProductType { get; }

        /// <summary>
        /// Gets the core guid.
        /// </summary>
        Guid CoreGuid { get; }

        /// <summary>
        /// Gets the mapping for duplicated agents, key - new guid, value - old guid.
        /// </summary>
        IDictionary<Guid, Guid> DuplicatedAgentsMap { get; }

        /// <summary>
        /// Gets or sets the send core metadata period.
        /// </summary>
        TimeSpan SendCoreMetadataPeriod { get; set; }

        /// <summary>
        /// Accepts the license info from the replica core (slave core).
        /// </summary>
        /// <param name="realId">The real id of the replica core.</param>
        /// <param name="info">The info.</param>
        void AcknowledgeMasterReplicationLicenseInfo(Guid realId, ReplicationLicenseInfo info);

        /// <summary>
        /// Validated the new group key and gets the result as the response.
        /// </summary>
        /// <param name="groupKey">The group key.</param>
        /// <returns>True if response is valid; otherwise, false.</returns>
        ChangeGroupKeyResponse ChangeGroupKey(string groupKey);

        /// <summary>
        /// Forces connection with License Portal immediately.
        /// </summary>
        void ForcePhoneHome();

        /// <summary>
        /// Gets the core license information.
        /// </summary>
        /// <returns>Core license.</returns>
        CoreLicenseInfo GetCoreLicenseInfo();

        /// <summary>
        /// Gets the agent license information.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>Agent license.</returns>
        AgentLicenseInfo GetAgentLicenseInfo(string agentId);

        /// <summary>
        /// Gets the license states notifications.
        /// </summary>
        /// <returns>Collection of core license and agents license state notifications.</returns>
        LicenseStatesNotificationCollection GetLicenseStatesNotifications();

        /// <summary>
        /// Gets the agent license infos.
        /// </summary>
        /// <returns>The collection of agents license infos.</returns>
        IEnumerable<AgentLicenseInfo> GetAgentLicenseInfos();

        /// <summary>
        /// Determines whether protection of the specified agent is allowed.
        /// </summary>
        /// <param name="agentSummaryMetadata">The agent summary metadata.</param>
        /// <returns>True if protection is allowed; otherwise false.</returns>
        bool IsProtectionAllowed(AgentSummaryMetadata agentSummaryMetadata);

        /// <summary>
        /// Determines whether transfer is allowed.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>True if transfer is allowed; otherwise false.</returns>
        bool IsTransferAllowed(TransferRequest request);

        /// <summary>
        /// Add license number.
        /// </summary>
        /// <returns>The information about group key changing.</returns>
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
        ChangeGroupKeyResponse AttachAdditionalLicense(string licenseNumber);

        /// <summary>
        /// Validates the specified licenses group key.
        /// </summary>
        /// <param name="groupKey">The group key.</param>
        /// <returns>True if group key is valid; otherwise, false.</returns>
        bool ValidateGroupKey(string groupKey);

        /// <summary>
        /// Determines if the specified license key is phone home key.
        /// </summary>
        /// <param name="licenseKey">The license key.</param>
        /// <returns>True if license key is phone home key; otherwise, false.</returns>
        bool IsPhoneHomeKey(string licenseKey);

        /// <summary>
        /// Determines if the specified license key is phone home key or license number.
        /// </summary>
        /// <param name="licenseKey">The license key.</param>
        /// <returns>True if license key is phone home key or license number; otherwise, false.</returns>
        bool IsPhoneHomeKeyOrLicenseNumber(string licenseKey);

        /// <summary>
        /// Determines if the Privacy Policy has been accepted.
        /// </summary>
        /// <returns>True if specified has been accepted; otherwise, false.</returns>
        PrivacyPolicy GetPrivacyPolicy();

        /// <summary>
        /// Changes privacy policy acceptance.
        /// </summary>
        /// <param name="privacyPolicy">Privacy policy acceptance flag.</param>
        void ChangePrivacyPolicy(PrivacyPolicy privacyPolicy);

        /// <summary>
        /// Gets the phone home data.
        /// </summary>
        /// <param name="forceLicensePhoneHomeCall">Determines if license phone home call should be executed.</param>
        /// <returns>Filled phone home data.</returns>
        PhoneHomeData GetPhoneHomeData(bool forceLicensePhoneHomeCall);

        /// <summary>
        /// Sets the phone home data.
        /// </summary>
        /// <param name="heartbeatAction">The heartbeat action.</param>
        /// <param name="forceLicensePhoneHomeCall">if set to <c>true</c> [force license phone home call].</param>
        /// <param name="startDate">Start date of the default license check operation.</param>
        void SetPhoneHomeData(Func<HeartBeatResult> heartbeatAction, bool forceLicensePhoneHomeCall, DateTime startDate);

        /// <summary>
        /// Determines if the specified license key has VM Only license.
        /// </summary>
        /// <param name="licenseKey">The license key.</param>
        /// <returns>True if license key has VM Only license; otherwise, false.</returns>
        bool IsVMOnlyLicenseKey(string licenseKey);
    }
}
