namespace Replay.Core.Contracts.Events
{
   using System.Collections.Generic;
   using System.Collections.ObjectModel;
   using System.ComponentModel;
   using System.Runtime.Serialization;

   using Replay.Common.Contracts.CollectionAlgorithms;

   /// <summary>
   /// EventSummariesCollection
   /// </summary>
   [CollectionDataContract(Name = "eventSummaries", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public class EventSummariesCollection : Collection<EventSummary>, ITypedList
   {
      /// <summary>
      /// Initializes a new instance of the EventSummariesCollection class.
      /// </summary>
      public EventSummariesCollection()
      {
      }

      /// <summary>
      /// Initializes a new instance of the EventSummariesCollection class.
      /// </summary>
      /// <param name="eventSummaries">The collection of event summaries to add.</param>
      public EventSummariesCollection(IEnumerable<EventSummary> eventSummaries)
      {
         // The given summaries are copied in their enumeration order.
         this.AddRange(eventSummaries);
      }

      /// <summary>
      /// The fixed list name and the property set let data binding show columns even when the list
      /// is empty.
      /// </summary>
      public string GetListName(PropertyDescriptor[] listAccessors)
      {
         return "EventSummaries";
      }

      public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
      {
         // Columns come from EventSummary only, so extra properties of derived items such as
         // EventDetail are not shown.
         return TypeDescriptor.GetProperties(typeof(EventSummary));
      }
   }
}
