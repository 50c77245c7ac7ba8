using System;

namespace Cloud.Common.Contracts.Common
{
    /// <summary>
    /// Describes how and what listener should be created for specific service.
    /// </summary>
    [Flags]
    public enum ListenerOptions
    {
        /// <summary>
        /// No listener.
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Simple Http listener.
        /// </summary>
        Http = 1,
        
        /// <summary>
        /// Http listener with HTTP authentication.
        /// </summary>
        HttpAuthenticated = 2,
        
        /// <summary>
        /// Generic Tcp listener.
        /// </summary>
        Tcp = 4,

        /// <summary>
        /// Http listener over TLS.
        /// </summary>
        Https = 8,

        /// <summary>
        /// Http listener reached through the global load balancer.
        /// </summary>
        Glb = 16,

        /// <summary>
        /// Https listener inside the cluster only.
        /// </summary>
        HttpsInternal = 32,

        /// <summary>
        /// Net.Tcp listener inside the cluster only.
        /// </summary>
        NetTcpInternal = 64,

        /// <summary>
        /// Net.Tcp listener with WCF message security inside the cluster only.
        /// </summary>
        WcfSecurityTcpInternal = 128,

        TcpOnly = Tcp,

        TcpWithHttpFallback = Tcp | Http,

        All = Http | HttpAuthenticated | Tcp | Https,
    }
}
