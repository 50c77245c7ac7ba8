using System;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Common.Contracts.Authentication
{
    // Handles authentication by certificate
    public interface IClientCertificateAuthenticator
    {
        // Authenticates the client
        bool AuthenticateClientCertificate(IAuthenticationSchemeArgs requestArgs, Type serviceContract, MethodInfo methodInfo, params object[] methodParameters);
    }
}
