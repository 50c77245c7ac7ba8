using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

using Replay.ServiceHost.Implementation.Hosting;

namespace Replay.Agent.Implementation.Utilities
{
    /// <summary>
    /// A class that resolves Replay Engine address.
    /// </summary>
    public static class ReplayEngineAddressResolver
    {
        #region Private fields

        private static readonly IPAddress _linkLocalRangeNetworkAddress = IPAddress.Parse("169.254.0.0");
        private static readonly IPAddress _linkLocalRangeSubnetMask = IPAddress.Parse("255.255.0.0");

        #endregion

        #region Public methods

        /// <summary>
        /// Gets Replay Engine address.
        /// </summary>
        /// <returns>Replay Engine IPv4 address.</returns>
        public static uint AcquireReplayEngineAddress()
        {
            var replayEngineIpAddress = ServiceHostContext.Current.Request.RemoteEndPoint.Address;

            uint replayEngineAddress = 0;
            if (IsIpv4Address(replayEngineIpAddress))
            {
                replayEngineAddress = BitConverter.ToUInt32(replayEngineIpAddress.GetAddressBytes(), 0);
            }
            else
            {
                // Reached for IPv6, loopback and link-local callers; the address string is
                // resolved through DNS, and lookup exceptions are not caught here.
                var hostAddresses = Dns.GetHostEntry(replayEngineIpAddress.ToString()).AddressList;

                foreach (var resolvedAddress in hostAddresses.Where(x => IsIpv4Address(x)))
                {
                    replayEngineAddress = BitConverter.ToUInt32(resolvedAddress.GetAddressBytes(), 0);
                    break;
                }
            }

            return replayEngineAddress;
        }

        #endregion

        #region Private methods

        private static bool IsIpv4Address(IPAddress address)
        {
            return address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address) && !IsLinkLocalAddress(address);
        }

        private static bool IsLinkLocalAddress(IPAddress address)
        {
            // This return keeps IPv6 addresses, whose 16 bytes would run past the 4-byte mask
            // arrays, out of the loop.
            if (address.AddressFamily != AddressFamily.InterNetwork)
            {
                return false;
            }

            var addressBytes = address.GetAddressBytes();
            var networkAddressBytes = _linkLocalRangeNetworkAddress.GetAddressBytes();
            var subnetMaskBytes = _linkLocalRangeSubnetMask.GetAddressBytes();

            for (int i = 0; i < addressBytes.Length; i++)
            {
                if ((addressBytes[i] & subnetMaskBytes[i]) != networkAddressBytes[i])
                {
                    return false;
                }
            }

            return true;
        }
        #endregion
    }
}
