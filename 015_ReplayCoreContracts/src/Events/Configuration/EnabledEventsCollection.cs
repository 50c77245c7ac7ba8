/*
 * Serializable list of event items, each entry written as an enabledEvent element; it adds nothing
 * beyond Collection<EventItem>.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.Configuration
{
    [Serializable]
    [CollectionDataContract(Name = "enabledEvents", Namespace = "http://ralridor.com/management/api/2010/05", ItemName = "enabledEvent")]
    public class EnabledEventsCollection : Collection<EventItem>
    {

    }
}
