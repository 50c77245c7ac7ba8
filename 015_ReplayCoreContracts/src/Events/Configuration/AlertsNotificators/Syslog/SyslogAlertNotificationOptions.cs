using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Syslog
{
    /// <summary>
    /// Sending alerts to a syslog host is off by default, so a host name must be set before it is
    /// enabled.
    /// </summary>
    [Serializable]
    [DataContract(Name = "syslogAlertNotificationOptions", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class SyslogAlertNotificationOptions : AlertNotificationMethodOptionsBase
    {
        /// <summary>
        /// Enabled starts false here, while HostName starts null and PortNumber and ProtocolVersion
        /// start at 0.
        /// </summary>
        public SyslogAlertNotificationOptions()
        {
            Enabled = false;
        }

        /// <summary>
        /// Gets or sets the host name of this <see cref="SyslogAlertNotificationOptions"/>.
        /// </summary>
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        /// <summary>
        /// Gets or sets the port number of this <see cref="SyslogAlertNotificationOptions"/>.
        /// </summary>
        [DataMember(Name = "portNumber")]
        [Range(0, 65535)]
        public int PortNumber { get; set; }

        /// <summary>
        /// Gets or sets the protocol version of this <see cref="SyslogAlertNotificationOptions"/>.
        /// </summary>
        [DataMember(Name = "protocolVersion")]
        public int ProtocolVersion { get; set; }
    }
}
