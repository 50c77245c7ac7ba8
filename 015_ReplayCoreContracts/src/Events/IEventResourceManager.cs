using System;

namespace Replay.Core.Contracts.Events
{
    /// <summary>
    /// Provides methods for querying event-related resources.
    /// </summary>
    public interface IEventResourceManager
    {
        /// <summary>
        /// Both lookups take the event class type.
        /// </summary>
        string GetEventMessageTemplate(Type eventType);
        string GetEventTypeDescription(Type eventType);
    }
}
