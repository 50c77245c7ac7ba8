using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.Configuration
{
    /// <summary>
    /// A base class for alert notification methods options.
    /// </summary>
    [Serializable]
    [DataContract(Name = "alertNotificationOptionsBase", Namespace = "http://ralridor.com/management/api/2010/05")]
    public abstract class AlertNotificationMethodOptionsBase
    {
        /// <summary>
        /// Defines whether a notification method should be enabled.
        /// </summary>
        [DataMember(Name = "enabled")]
        public bool Enabled { get; set; }
    }
}
