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
    }
}
