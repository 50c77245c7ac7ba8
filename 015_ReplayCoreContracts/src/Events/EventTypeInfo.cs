namespace Replay.Core.Contracts.Events
{
   using System;
   using System.Collections.ObjectModel;
   using System.Runtime.Serialization;

   /// <summary>
   /// EventTypeInfo
   /// </summary>
   [DataContract(Name = "eventTypeInfo", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public class EventTypeInfo
   {
      /// <summary>
      /// Gets or sets the logical group inside of which this event resides in the hierarchy tree.
      /// </summary>
      [DataMember(Name = "group")]
      public string Group
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the event type name.
      /// </summary>
      [DataMember(Name = "name")]
      public string Name
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the event type name.
      /// </summary>
      [DataMember(Name = "typeName")]
      public string TypeName
      {
         // This is distinct from Name, although both carry the same summary. The two are
         // serialized separately.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the event level for this event type.
      /// </summary>
      [DataMember(Name = "level")]
      public EventLevel Level
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the event scope for this event type.
      /// </summary>
      [DataMember(Name = "scope")]
      public EventScope Scope
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the event description.
      /// </summary>
      [DataMember(Name = "description")]
      public string Description
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the Windows event log id
      /// </summary>
      [DataMember(Name = "windowsEventLogId")]
      public UInt16 WindowsEventLogId
      {
         // The id must fit in 16 bits, so it ranges from 0 to 65535.
         get;
         set;
      }

      /// <summary>
      /// The wire name "enabledByDefault" differs from the property name. Keep both names stable
      /// for clients.
      /// </summary>
      [DataMember(Name = "enabledByDefault")]
      public bool IsEnabledByDefault
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the IsPersistent
      /// </summary>
      [DataMember(Name = "isPersistent")]
      public bool IsPersistent
      {
         get;
         set;
      }
   }

   /// <summary>
   /// EventTypesCollection
   /// </summary>
   [CollectionDataContract(Name = "eventTypes")]
   public class EventTypeInfoCollection : Collection<EventTypeInfo>
   {
   }
}
