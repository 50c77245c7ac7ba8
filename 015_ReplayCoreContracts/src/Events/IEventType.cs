using System;

namespace Replay.Core.Contracts.Events
{
    /// <summary>
    /// ParentEventType is settable, so the hierarchy can be linked after the types are built.
    /// </summary>
    public interface IEventType
    {
        /// <summary>
        /// Gets the event description.
        /// </summary>
        string EventMessageTemplate { get; }
        /// <summary>
        /// Gets the event kind object, which describes events hierarchy.
        /// </summary>
        IEventKind EventKind { get; }
        /// <summary>
        /// Gets the event level.
        /// </summary>
        EventLevel EventLevel { get; }
        /// <summary>
        /// Gets the event class type.
        /// </summary>
        Type EventClassType { get; }
        /// <summary>
        /// Gets the <see cref="EventDefinitions.EventDetailsInfo"/> type, which is known to particular event type.
        /// </summary>
        Type EventDetailsInfoType { get; }
        /// <summary>
        /// Gets the event scope.
        /// </summary>
        EventScope EventScope { get; }
        /// <summary>
        /// Description comes from the event resources. EventMessageTemplate is the text template.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// IsEnabledByDefault and IsPersistent are fixed for each type.
        /// </summary>
        bool IsEnabledByDefault { get; }
        bool IsPersistent { get; }

        /// <summary>
        /// Gets or sets the parent event type, if any.
        /// </summary>
        /// <value>The parent event type.</value>
        IEventType ParentEventType { get; set; }
    }
}
