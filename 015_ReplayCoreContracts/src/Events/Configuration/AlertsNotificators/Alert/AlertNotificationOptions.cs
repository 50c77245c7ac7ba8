/*
 * Data-contract options for the alert notification method, adding no fields beyond the inherited
 * Enabled flag.
 */
using System;
using System.Runtime.Serialization;   

namespace Replay.Core.Contracts.Events.Configuration.AlertsNotificators.Alert
{    
    [Serializable]
    [DataContract(Name = "alertNotificationOptions", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AlertNotificationOptions : AlertNotificationMethodOptionsBase
    {        
        public AlertNotificationOptions()
        {
            // Starts enabled, unlike the email options.
            Enabled = true;
        }
    }
}
