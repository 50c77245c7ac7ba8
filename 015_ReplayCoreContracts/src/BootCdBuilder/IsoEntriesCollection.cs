using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BootCdBuilder
{
    /// <summary>
    /// Represents a collection of ISO entries.
    /// </summary>
    [Serializable]
    [CollectionDataContract(
        Name = "isoEntries",
        ItemName = "entry",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class IsoEntriesCollection : Collection<IsoDatabaseEntry>
    {                
    }
}
