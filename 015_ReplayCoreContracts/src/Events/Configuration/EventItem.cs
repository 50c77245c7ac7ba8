/*
 * Data contract holding one event name as a string, the element type of the enabled events list.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.Configuration
{
    [Serializable]
    [DataContract(Name = "eventItem", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EventItem
    {
        [DataMember(Name = "event")]
        public string Event { get; set; }
    }
}
