/*
 * Location of a full-text catalog, the volume that holds it, and a display form of the location.
 */
using Replay.Common.Contracts.Metadata.Storage;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    [DataContract(Name = "fullTextCatalog", Namespace = Constants.ManagementApiContractNamespace)]
    public class FullTextCatalog
    {
        [DataMember(Name = "location", Order = 1)]
        public string Location { get; set; }
        [DataMember(Name = "locationVolume", Order = 2)]
        public VolumeName LocationVolume { get; set; }
        [DataMember(Name = "displayLocation", Order = 3)]
        public string DisplayLocation { get; set; }
    }
}
