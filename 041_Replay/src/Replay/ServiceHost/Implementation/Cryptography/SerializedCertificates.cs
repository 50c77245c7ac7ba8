using System.Collections.ObjectModel;

namespace Replay.ServiceHost.Implementation.Cryptography
{
    /// <summary>
    /// Certificates exported as PKCS#12 data, as written into a configuration backup.
    /// </summary>
    public class SerializedCertificates
    {
        public Collection<byte[]> CertificatesData { get; set; }
    }
}
