/*
 * Sealed options for service job notifications, carrying only the inherited Enabled flag.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.Configuration.AlertsNotificators.ServiceJobs
{
    [Serializable]
    [DataContract(Name = "serviceJobsNotificationOptions", Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class ServiceJobsNotificationOptions : AlertNotificationMethodOptionsBase
    {
        public ServiceJobsNotificationOptions()
        {
            // Off by default; callers must enable it explicitly.
            Enabled = false;
        }
    }
}
