/*
 * Rejects every client certificate, so a scheme selector using it always falls back to
 * password-based authentication.
 */
using System;
using System.Reflection;
using Replay.Common.Contracts.Authentication;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Common.Management.Authentication
{
    /// <summary />
    public class NullClientCertificateAuthenticator : IClientCertificateAuthenticator
    {
        /// <summary />
        public bool AuthenticateClientCertificate(IAuthenticationSchemeArgs requestArgs, Type serviceContract, MethodInfo methodInfo, params object[] methodParameters)
        {
            // With false, NtlmOrCertificateAuthenticatedService logs the thumbprint as untrusted
            // and picks Basic or NTLM.
            return false;
        }
    }
}
