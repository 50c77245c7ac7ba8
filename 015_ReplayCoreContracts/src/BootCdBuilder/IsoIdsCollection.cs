using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BootCdBuilder
{
    /// <summary>
    /// Represents a collection of ISO IDs.
    /// </summary>
    [CollectionDataContract(
        Name = "isoIds",
        ItemName = "isoId",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class IsoIdsCollection : Collection<Guid>
    {
    }
}
