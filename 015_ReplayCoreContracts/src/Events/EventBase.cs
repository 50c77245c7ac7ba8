namespace Replay.Core.Contracts.Events
{
   using System;

   using Replay.Common.Contracts;
   using Replay.Core.Contracts.Events.EventDefinitions;

   /// <summary>
   /// Base implementation of the IEvent.
   /// </summary>
   public abstract class EventBase : IEvent
   {
      public Guid Id { get; set; }

      public DateTime Timestamp { get; set; }

      public IEventType EventType { get; set; }

      public string Message { get; set; }

      public string StackTrace { get; set; }

      public bool IsAlert { get; set; }

      public bool IsToastNotificationEnabled { get; set; }

      public EventDetailsInfo DetailsInfo { get; set; }

      /// <summary>
      /// This is the only abstract member, so every concrete event must supply its Windows event
      /// log id.
      /// </summary>
      public abstract WindowsEventLogId WindowsEventId { get; }

      public bool Dismissed { get; set; }

      /// <summary>
      /// This counts repeats of the same event. Its counterpart on the wire is
      /// EventSummary.RepeatCount.
      /// </summary>
      public int RepetitionCount { get; set; }

      public bool IsExternal { get; set; }
   }

   /// <summary>
   /// Base generic event class to easier creation of events.
   /// </summary>
   /// <typeparam name="TEventDetailsInfo">Specific event details info type.</typeparam>
   public abstract class EventBase<TEventDetailsInfo> : EventBase
      where TEventDetailsInfo : EventDetailsInfo
   {
   }
}
