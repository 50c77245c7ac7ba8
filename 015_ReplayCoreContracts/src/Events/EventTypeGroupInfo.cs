namespace Replay.Core.Contracts.Events
{
   using System.Collections.ObjectModel;
   using System.Runtime.Serialization;

   /// <summary>
   /// EventTypeGroupInfo
   /// </summary>
   [DataContract(Name = "eventTypeGroup", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public class EventTypeGroupInfo
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="EventTypeGroupInfo"/> class.
      /// </summary>
      public EventTypeGroupInfo()
      {
         // Groups form a tree. Each node holds its own event types and its child groups, and both
         // collections start empty when built in code.
         this.EventTypes = new EventTypeInfoCollection();
         this.ChildEventGroups = new EventTypeGroupInfoCollection();
      }

      /// <summary>
      /// Gets or sets the group name.
      /// </summary>
      [DataMember(Name = "name")]
      public string Name
      {
         get;
         set;
      }

      /// <summary>
      /// Gets the collection of event metadata.
      /// </summary>
      [DataMember(Name = "eventTypes")]
      public EventTypeInfoCollection EventTypes
      {
         get;
         private set;
      }

      /// <summary>
      /// Gets the collection of child event type group metadata, 
      /// </summary>
      [DataMember(Name = "childEventTypeGroups")]
      public EventTypeGroupInfoCollection ChildEventGroups
      {
         // The private setter means children are added to this collection and the collection
         // itself is not replaced.
         get;
         private set;
      }
   }

   /// <summary>
   /// EventTypeGroupInfoCollection
   /// </summary>
   [CollectionDataContract(Name = "eventTypeGroups", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public class EventTypeGroupInfoCollection : Collection<EventTypeGroupInfo>
   {
   }
}
