/*
 * Connection settings with no serialization attributes; every property is independent, and unset
 * values stay null, false or zero.
 */
using System;

namespace Replay.Common.Contracts.Oracle
{
    public class ConnectionInfo
    {
        public Boolean UseWindowsAuthentication { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string InstanceSid { get; set; }
        public string InstanceServiceName { get; set; }
        public string HostName { get; set; }
        /// <summary>
        /// Zero until assigned; nothing here checks the range.
        /// </summary>
        public int Port { get; set; }
        public string TnsNetworkAlias { get; set; }
    }
}
