/*
 * Data contract holding the Oracle instances for a volume. Instances has no default and stays null
 * until assigned.
 */
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata.Oracle;

namespace Replay.Common.Contracts.Metadata.VolumeGroups
{
    [DataContract(
        Name = "oracleMetadataComponents",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OracleComponents : ComponentsBase
    {
        [DataMember (Name = "instances", Order = 1)]
        public OracleInstanceCollection Instances { get; set; }
    }
}
