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
    }
}
