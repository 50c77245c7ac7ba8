using System;

namespace Replay.ServiceHost.Contracts.Certificates
{
    /// <summary>
    /// Stored settings of the certificate service: the thumbprints of the local client and server
    /// certificates, a serialized copy of each, and how often verified certificates are checked again.
    /// </summary>
    [Serializable]
    public class CertificateConfiguration
    {
        public CertificateConfiguration()
        {
            UpdateCachePeriod = TimeSpan.FromHours(1);
        }

        public string LocalClientThumbprint { get; set; }

        public string LocalServerThumbprint { get; set; }

        public string LocalClientCertificate { get; set; }

        public string LocalServerCertificate { get; set; }

        public TimeSpan UpdateCachePeriod { get; set; }
    }
}
