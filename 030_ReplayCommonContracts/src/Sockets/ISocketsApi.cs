using System;
using System.Net;

namespace Replay.Common.Contracts.Sockets
{
    /// <summary>
    /// Name resolution and outgoing connections.
    /// </summary>
    public interface ISocketsApi
    {
        /// <summary>
        /// Resolves a DNS name into one or more Ip addresses.
        /// </summary>
        /// <param name="hostName">The name with the format compatible with DNS.</param>
        /// <returns>An array of IP addresses.</returns>
        IPAddress[] GetHostAddresses(string hostName);

        /// <summary>
        /// Creates a connection to a list of IP addresses with a destination port.
        /// IP addresses are attempted in order until one works.
        /// </summary>
        /// <returns>A connection.</returns>
        ISocket Connect(
            IPAddress[] ipAddresses, 
            ushort port, 
            TimeSpan readTimeout, 
            TimeSpan writeTimeout);

        /// <summary>
        /// Creates a connection to a list of IP addresses with a destination port.
        /// IP addresses are attempted in order until one works.
        /// </summary>
        /// <returns>A connection.</returns>
        ISocket Connect(
            IPAddress[] ipAddresses,
            ushort port);
    }
}
