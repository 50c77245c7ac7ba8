namespace Replay.Core.Contracts.Events
{
   using System;
   using System.Runtime.Serialization;

   using Replay.Core.Contracts.Events.EventDefinitions;

   /// <summary>
   /// EventSummary
   /// </summary>
   [DataContract(Name = "eventSummary", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public class EventSummary
   {
      /// <summary>
      /// Gets or sets the id of the event.
      /// </summary>
      [DataMember(Name = "id")]
      public Guid Id
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the timestamp of the event.
      /// </summary>
      [DataMember(Name = "utcTimestamp")]
      public DateTime UtcTimestamp
      {
         // By its name this timestamp is UTC. The DateTime itself does not enforce that.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the level of the event.
      /// </summary>
      [DataMember(Name = "level")]
      public EventLevel Level
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the formatted event message.
      /// </summary>
      [DataMember(Name = "message")]
      public string Message
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the repeat count of the event.
      /// </summary>
      [DataMember(Name = "repeatCount")]
      public int RepeatCount
      {
         // This is the wire counterpart of EventBase.RepetitionCount.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the type of the event details info.
      /// </summary>
      [DataMember(Name = "eventDetailsInfoType")]
      public string EventDetailsInfoType
      {
         // This names the concrete details type so a client can interpret EventDetailsInfo.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the event details info.
      /// </summary>
      [DataMember(Name = "eventDetailsInfo")]
      public EventDetailsInfo EventDetailsInfo
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the value indicating that the event is alert.
      /// </summary>
      [DataMember(Name = "isAlert", EmitDefaultValue = false)]
      public bool IsAlert
      {
         // With EmitDefaultValue false, a false value is omitted on the wire. The receiver still
         // reads false, so the result is the same.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the value indicating that toast notification is enabled for the event.
      /// </summary>
      [DataMember(Name = "isToastNotificationEnabled", EmitDefaultValue = false)]
      public bool IsToastNotificationEnabled
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the value indicating that the event is persistent.
      /// </summary>
      [DataMember(Name = "isPersistent", EmitDefaultValue = false)]
      public bool IsPersistent
      {
         // As with IsAlert, false is omitted on the wire and reads back as false.
         get;
         set;
      }
      
      /// <summary>
      /// Gets or sets a value indicating whether this <see cref="EventSummary"/> is external.
      /// </summary>
      /// <value>
      ///   <c>true</c> if this <see cref="EventSummary"/> is external; otherwise, <c>false</c>.
      /// </value>
      [DataMember(Name = "isExternal", EmitDefaultValue = false)]
      public bool IsExternal
      {
         get;
         set;
      }
   }
}
