using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// Array of ids for entries to be removed from the queue.
    /// </summary>
    [CollectionDataContract(Name = "entries", ItemName = "entry", Namespace = "http://ralridor.com/management/api/2010/05")]
    [System.ComponentModel.Description("Collection of entries ids in the export queue.")]
    public class ExportQueueEntryInfoIdCollection : Collection<string>
    {
    }
}
