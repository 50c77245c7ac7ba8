namespace Replay.Core.Contracts.CloudCommunication
{
    using System;
    using global::Cloud.Common.Contracts.PhoneHome.RequestData.Core;
    using global::Cloud.Common.Contracts.PhoneHome.RequestData.LicenseNumber;
    using global::Cloud.Common.Contracts.PhoneHome.ResponseData.LicenseNumber;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// Interface of the service which provide functionality for manipulation of license info.
    /// </summary>
    public interface ICloudLicenseInfoService : IService, IDisposable
    {
        /// <summary>
        /// Returns full license key by token.
        /// </summary>
        /// <param name="token">License token which is used to identify user.</param>
        /// <returns>Full license key.</returns>
        string GetFullKeyByToken(string token);

        /// <summary>
        /// Adds license number to Appliance.
        /// </summary>
        /// <param name="email">User email.</param>
        /// <param name="licenseNumber">License number.</param>
        /// <returns>Result of operation.</returns>
        AddLicenseNumbersResult AddApplianceLicenseNumber(string email, string licenseNumber);

        /// <summary>
        /// Adds license number to Additional group.
        /// </summary>
        /// <param name="key">Parent license token which is used to identify Additional group.</param>
        /// <param name="licenseNumbersData">Additional license group data.</param>
        /// <returns>Result of operation.</returns>
        AddLicenseNumbersResult AttachAdditionalLicense(string key, LicenseNumbersData licenseNumbersData);

        /// <summary>
        /// Validates group key.
        /// </summary>
        /// <param name="key">Group key.</param>
        /// <param name="coreData">Common Core information.</param>
        void ValidateGroupKey(string key, CorePhoneHomeData coreData);
    }
}
