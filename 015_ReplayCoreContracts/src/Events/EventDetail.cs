namespace Replay.Core.Contracts.Events
{
   using System;
   using System.Collections.ObjectModel;
   using System.Runtime.Serialization;

   using Replay.Core.Contracts.Events.EventDefinitions;

   /// <summary>
   /// EventDetail
   /// </summary>
   [DataContract(Name = "eventDetail", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public class EventDetail : EventSummary
   {
      /// <summary>
      /// Gets or sets the event type.
      /// </summary>
      [DataMember(Name = "type")]
      public EventTypeInfo Type
      {
         // This adds type metadata, the dismissed flag and details on top of the EventSummary
         // fields.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the value indicating that the event has been dismissed or not
      /// </summary>
      [DataMember(Name = "dismissed")]
      public bool Dismissed
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the specific event details
      /// </summary>
      [DataMember(Name = "details")]
      public EventDetailsInfo Details
      {
         // This duplicates the role of the inherited EventDetailsInfo member but is serialized
         // under a different name.
         get;
         set;
      }
   }

   /// <summary>
   /// EventDetailsCollection
   /// </summary>
   [CollectionDataContract(Name = "eventDetails", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public class EventDetailsCollection : Collection<EventDetail>
   {
   }
}
