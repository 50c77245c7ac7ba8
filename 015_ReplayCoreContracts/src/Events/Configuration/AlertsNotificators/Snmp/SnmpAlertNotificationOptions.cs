/*
 * SNMP notification options: the inherited Enabled flag, on by default, plus a Specific integer
 * stored as given.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Snmp
{
    [Serializable]
    [DataContract(Name = "snmpAlertNotificationOptions", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class SnmpAlertNotificationOptions : AlertNotificationMethodOptionsBase
    {
        public SnmpAlertNotificationOptions()
        {
            Enabled = true;
            // Defaults to 1; the code places no range on it.
            Specific = 1;
        }

        [DataMember(Name = "specific")]
        public int Specific { get; set; }
    }
}
