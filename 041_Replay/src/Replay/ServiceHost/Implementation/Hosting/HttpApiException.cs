using System;
using System.ComponentModel;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// An HTTP Server API call failed, e.g. binding a certificate to a port; carries the Win32 error code.
    /// </summary>
    [Serializable]
    public class HttpApiException : Win32Exception
    {
    }
}
