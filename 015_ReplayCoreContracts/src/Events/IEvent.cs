/*
 * Describes one raised event as read-only data: its Guid, timestamp, type, message, stack trace,
 * details, alert and dismissal state, repetition count, Windows event log ID and external flag.
 * Only IsToastNotificationEnabled can be set.
 */
using System;
using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events
{
    /// <summary>
    /// Event instance related to it's event type.
    /// </summary>
    public interface IEvent
    {
        Guid Id { get; }
        DateTime Timestamp { get; }
        IEventType EventType { get; }
        String Message { get; }
        string StackTrace { get; }
        bool IsAlert { get; }
        bool IsToastNotificationEnabled { get; set; }
        EventDetailsInfo DetailsInfo { get; }
        bool Dismissed { get; }
        int RepetitionCount { get; }
        WindowsEventLogId WindowsEventId { get; }
        bool IsExternal { get; }
    }
}
