/*
 * Windows event log notification options, carrying only the inherited Enabled flag and no further
 * settings.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.Configuration.AlertsNotificators.WindowsEventLog
{
    [Serializable]
    [DataContract(Name = "windowsEventLogAlertNotificationOptions",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class WindowsEventLogAlertNotificationOptions : AlertNotificationMethodOptionsBase
    {
        public WindowsEventLogAlertNotificationOptions()
        {
            // Enabled by default; the data contract serializer skips constructors, so this default
            // applies only to objects created in code.
            Enabled = true;
        }
    }
}
