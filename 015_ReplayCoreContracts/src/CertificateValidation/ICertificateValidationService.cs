namespace Replay.Core.Contracts.CertificateValidation
{
    /// <summary>
    /// Provides methods and properties for the Certificate Validation Service.
    /// </summary>
    public interface ICertificateValidationService
    {
        /// <summary>
        /// Performs initial setup of certificate validation.
        /// Called to ensure that certificate validation trusted bundle is updated at least once.
        /// </summary>
        void SetupCertificateValidation();
    }
}
