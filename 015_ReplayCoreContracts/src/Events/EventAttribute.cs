namespace Replay.Core.Contracts.Events
{
   using System;

   /// <summary>
   /// An attribute to be placed on the event class declaration.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class,
      AllowMultiple = false)]
   public sealed class EventAttribute : Attribute
   {
      /// <summary>
      /// Every event is persistent unless IsPersistent is set to false. EnabledByDefault stays
      /// false unless it is set in the attribute usage.
      /// </summary>
      public EventAttribute()
      {
         IsPersistent = true;
      }

      public EventAttribute(EventLevel level, EventScope scope = EventScope.None)
      {
         Level = level;
         Scope = scope;
         IsPersistent = true;
      }

      /// <summary>
      /// Level and Scope are given through the constructor or as named arguments; every usage of
      /// this attribute gives both.
      /// </summary>
      public EventLevel Level { get; set; }

      public bool EnabledByDefault { get; set; }

      /// <summary>
      /// Updates or gets a value that signifies whether the event needs to be persisted.
      /// By default all the events are persistent.
      /// </summary>
      public bool IsPersistent { get; set; }

      public EventScope Scope { get; set; }

      /// <summary>
      /// Updates or gets a value that signifies what the type of a parent event is.
      /// </summary>
      public Type ParentEventType { get; set; }
   }
}
