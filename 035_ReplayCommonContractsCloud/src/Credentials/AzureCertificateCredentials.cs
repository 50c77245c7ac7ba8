using System.Security.Cryptography.X509Certificates;

namespace Replay.Common.Contracts.Cloud.Credentials
{
    /// <summary>
    /// An Azure management certificate used as an authenticator.
    /// </summary>
    public class AzureCertificateCredentials
    {
        public X509Certificate2 Certificate { get; set; }
    }
}
