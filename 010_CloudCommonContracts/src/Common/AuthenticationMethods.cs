using System;

namespace Cloud.Common.Contracts.Common
{
    /// <summary>
    /// Describes which authentication methods a service accepts.
    /// </summary>
    [Flags]
    public enum AuthenticationMethods
    {
        /// <summary>
        /// No authentication.
        /// </summary>
        None = 0,

        /// <summary>
        /// Authentication by JWT token.
        /// </summary>
        JwtTokenAuthentication = 1,

        /// <summary>
        /// Authentication by certificate.
        /// </summary>
        CertificateAuthentication = 2,

        /// <summary>
        /// HTTP basic authentication.
        /// </summary>
        Basic = 4,

        /// <summary>
        /// Message security with the caller's machine account.
        /// </summary>
        MachineAccountMessageSecurity = 8,

        Anonymous = None,

        Token = JwtTokenAuthentication,

        ClientCertificate = CertificateAuthentication,

        X509Certificate = CertificateAuthentication,
    }
}
