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
      public EventAttribute(EventLevel level, EventScope scope)
      {
         Level = level;
         Scope = scope;
         IsPersistent = true;
      }

      /// <summary>
      /// Level and Scope can only be set through the constructor, so every usage of this attribute
      /// must give both.
      /// </summary>
      public EventLevel Level { get; private set; }

      public bool EnabledByDefault { get; set; }

      /// <summary>
      /// Updates or gets a value that signifies whether the event needs to be persisted.
      /// By default all the events are persistent.
      /// </summary>
      public bool IsPersistent { get; set; }

      public EventScope Scope { get; private set; }

      /// <summary>
      /// Updates or gets a value that signifies what the type of a parent event is.
      /// </summary>
      public Type ParentEventType { get; set; }
   }
}
