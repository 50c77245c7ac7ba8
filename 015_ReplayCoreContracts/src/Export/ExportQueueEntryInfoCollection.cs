namespace Replay.Core.Contracts.Export
{
   using System.Collections.ObjectModel;
   using System.ComponentModel;
   using System.Runtime.Serialization;

   /// <summary>
   /// Array of info about the entries in the export queue.
   /// </summary>
   [CollectionDataContract(Name = "entries", ItemName = "entry", Namespace = PluginServiceIdentifiers.ManagementServiceNamespace)]
   [Description("Array of info about the entries in the export queue.")]
   public class ExportQueueEntryInfoCollection : Collection<ExportQueueEntryInfo>
   {
   }
}
