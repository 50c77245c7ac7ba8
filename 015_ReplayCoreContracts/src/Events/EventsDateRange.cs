namespace Replay.Core.Contracts.Events
{
   using System;
   using System.Runtime.Serialization;

   /// <summary>
   /// EventsDateRange
   /// </summary>
   [DataContract(Name = "EventsDateRange", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   public class EventsDateRange
   {
      /// <summary>
      /// Gets or sets the starting date from where retrieve the event records.
      /// </summary>
      [DataMember(Name = "fromDate")]
      public DateTime FromDate
      {
         // Records are read from this date forward. Whether the date is treated as local or UTC
         // follows the value's DateTimeKind.
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the number of records to retrieve starting from FromDate.
      /// </summary>
      [DataMember(Name = "recordCount")]
      public uint RecordCount
      {
         // This caps how many records are returned. It is unsigned, so it cannot be negative.
         get;
         set;
      }
   }
}
