/*
 * Toast notification options with only the inherited Enabled flag.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Toast
{
    [Serializable]
    [DataContract(Name = "toastAlertNotificationOptions", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ToastAlertNotificationOptions : AlertNotificationMethodOptionsBase
    {
        public ToastAlertNotificationOptions()
        {
            // Enabled by default, so this method is active unless a caller turns it off.
            Enabled = true;
        }
    }
}
