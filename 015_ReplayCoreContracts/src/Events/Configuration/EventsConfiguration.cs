using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.Configuration
{
    /// <summary>
    /// The root events settings object: alert settings plus the event cache capacity.
    /// </summary>
    [Serializable]
    [DataContract(Name = "eventsConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EventsConfiguration
    {
        /// <summary>
        /// The deserializer skips this constructor, so an incoming payload that omits these members
        /// leaves CoreAlertsSettings null and the cache size 0.
        /// </summary>
        public EventsConfiguration()
        {
            // The cache holds up to 500 events unless the cache size is set otherwise.
            EventsCacheSize = 500;
            CoreAlertsSettings = new CoreAlertsSettings();
        }

        /// <summary>
        /// Gets or sets <see cref="CoreAlertsSettings"/>.
        /// </summary>
        [DataMember(Name = "coreAlertsSettings")]
        public CoreAlertsSettings CoreAlertsSettings { get; set; }

        /// <summary>
        /// Gets or sets the capacity of the events cache.
        /// </summary>
        [DataMember(Name = "eventsCacheSize")]
        public int EventsCacheSize { get; set; }
    }
}
