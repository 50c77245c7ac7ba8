using System.Runtime.Serialization;
using System.ServiceModel;

namespace Replay.Core.Contracts.BootCdBuilder
{
    /// <summary>
    /// Represents the response providing the collection of ISO entries in the Replay ISO Database.
    /// </summary>
    [DataContract(
        Name = "getAllIsoEntriesResponse",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class GetAllIsoEntriesResponse
    {
        /// <summary>
        /// Gets or sets ISO entries.
        /// </summary>
        [DataMember(Name = "isoEntries")]
        public IsoEntriesCollection IsoEntries { get; set; }
    }
}
