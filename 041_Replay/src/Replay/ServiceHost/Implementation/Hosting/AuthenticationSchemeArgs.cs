/*
 * Builds the client certificate thumbprint and request URL that authentication schemes check, from
 * either a listener request or a one-way request event. Both constructors fill the same two
 * properties, and those properties are set only here.
 */
using System;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.ServiceHost.Implementation.Hosting
{
    public class AuthenticationSchemeArgs : IAuthenticationSchemeArgs
    { 
        public AuthenticationSchemeArgs(IHttpListenerRequest request)
        {
            var cert = request.GetClientCertificate();
            // Only reading the thumbprint is inside the try. If that read throws,
            // ClientCertificateThumbprint stays null and construction goes on to set the URL.
            try 
            {
                if (cert != null)
                {
                    ClientCertificateThumbprint = cert.Thumbprint;
                }
            }
            catch
            {
                // Don't care...
            }
            
            Url = request.Url;
        }
        
        public AuthenticationSchemeArgs(IHttpOneWayRequestEventArgs eventArgs)
        {
            var cert = eventArgs.Certificate;
            if (cert != null)
            {
                ClientCertificateThumbprint = cert.Thumbprint;
            }
            
            Url = eventArgs.Uri;
        }
        
        public string ClientCertificateThumbprint { get; private set; }        
        public Uri Url { get; private set; }
    }
}
