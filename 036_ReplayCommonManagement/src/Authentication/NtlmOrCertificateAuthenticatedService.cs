using System;
using System.Net;
using System.Reflection;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Implementation.Utilities;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Common.Management.Authentication
{
    /// <summary>
    /// A base class for interfaces requiring NTLM or certificate authentication
    /// </summary>
    /// <remarks>
    /// This is an ugly quick-and-dirty implementation.  It is not
    /// possible to base this concept on an attribute, because
    /// each method on an interface will need to support this,
    /// so it is not possible to tag an interface with an attribute.
    /// </remarks>
    public class NtlmOrCertificateAuthenticatedService : IAuthenticationSchemeSelector
    {
        private readonly IClientCertificateAuthenticator _clientCertificateAuthenticator;
        private readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        public NtlmOrCertificateAuthenticatedService(IClientCertificateAuthenticator clientCertificateAuthenticator)
        {
            _clientCertificateAuthenticator = clientCertificateAuthenticator;
        }

        /// <summary>
        /// Called for every method on the contract, which is why the choice lives here rather than
        /// in an attribute on the interface.
        /// </summary>
        public virtual AuthenticationSchemes SelectAuthenticationScheme(IAuthenticationSchemeArgs requestArgs, Type serviceContract, MethodInfo methodInfo, params object[] methodParameters)
        {
            //
            // Use client certificate instead of NTLM
            //

            if (requestArgs.ClientCertificateThumbprint != null)
            {
                // A thumbprint alone proves nothing; the authenticator decides, and a false result
                // falls through to the password schemes below.
                if (_clientCertificateAuthenticator.AuthenticateClientCertificate(requestArgs, serviceContract, methodInfo, methodParameters))
                {
                    _logger.Trace("Successfully authenticated request based on client certificate thumbprint '{0}' matching paired client certificate", requestArgs.ClientCertificateThumbprint);
                    // Anonymous here means no further sign-in, because the certificate already
                    // stands as proof of the caller.
                    return AuthenticationSchemes.Anonymous;
                }

                _logger.Trace("Client certificate thumbprint '{0}' is not trusted", requestArgs.ClientCertificateThumbprint);
            }

            //
            // Use Basic authentication in Recovery Mode
            //

            if (ConfigurationUtils.IsRecoveryConsole)
            {
                _logger.Trace("The request does not include a client certificate, so Basic authentication must be used with Mono on Linux Live DVD.");
                return AuthenticationSchemes.Basic;
            }

            _logger.Trace("The request does not include a client certificate, so NTLM authentication must be used");
            // Default for every ordinary host when no trusted certificate is presented.
            return AuthenticationSchemes.Ntlm;
        }
    }
}
