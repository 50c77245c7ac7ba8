/*
 * Supplies the known event types as an enumerable of IEventType.
 */
using System.Collections.Generic;

namespace Replay.Core.Contracts.Events
{
    public interface IEventTypesBuilder
    {
        IEnumerable<IEventType> GetEventTypes();
    }
}
