/*
 * Raises events in three ways: by generic event class with matching typed details, by runtime
 * Type, or by type name with an isExternal flag that defaults to false.
 */
using System;
using Replay.Core.Contracts.Events.EventDefinitions;

namespace Replay.Core.Contracts.Events
{
    public interface IEventGenerator
    {
        void GenerateEvent<TEvent, TEventDetailsInfo>(TEventDetailsInfo eventDetailsInfo) where TEvent : EventBase<TEventDetailsInfo>, new() where TEventDetailsInfo : EventDetailsInfo;
        void GenerateEvent(Type eventType, EventDetailsInfo eventDetailsInfo);
        void GenerateEvent(String eventTypeName, EventDetailsInfo eventDetailsInfo, bool isExternal = false);
    }
}
