namespace Replay.Core.Contracts.CloudCommunication
{
    using System;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using global::Cloud.Common.Contracts.PhoneHome.RequestData;
    using global::Cloud.Common.Contracts.PhoneHome.ResponseData;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// Interface of the service which communicates Core and portal for downloading
    /// new encryption certificates from the portal.
    /// </summary>
    public interface ICloudCertificateService : IService, IDisposable
    {
        /// <summary>
        /// Gets actual cloud certificate.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Not empty certificate.</returns>
        X509Certificate2 GetCloudCertificate(CancellationToken cancellationToken);

        /// <summary>
        /// Checks if cloud certificate is present in certificate storage.
        /// </summary>
        /// <returns><see langword="true"/> if the certificate is present, otherwise - <see langword="false"/>.</returns>
        bool IsCloudCertificatePresent();

        /// <summary>
        /// Sends phone home data to the portal.
        /// </summary>
        /// <param name="licensePhoneHomeData">Phone home data.</param>
        /// <returns>Heart beat result.</returns>
        HeartBeatResult PhoneHome(PhoneHomeData licensePhoneHomeData);
    }
}
