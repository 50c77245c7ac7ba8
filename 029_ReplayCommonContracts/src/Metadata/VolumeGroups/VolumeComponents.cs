/*
 * Per-volume container that pairs a volume name with optional Exchange, SQL Server and Oracle
 * component sets. EmitDefaultValue=false drops any null set from the output, while volumeName is
 * always written.
 */
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Metadata.VolumeGroups
{
    [DataContract(
        Name = "volumeComponents",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumeComponents
    {
        [DataMember (Name = "volumeName")]
        public VolumeName VolumeName { get; set; }

        [DataMember (Name = "exchange", EmitDefaultValue = false)]
        public ExchangeComponents ExchangeComponents { get; set; }

        [DataMember (Name = "sqlServer", EmitDefaultValue = false)]
        public SqlServerComponents SqlServerComponents { get; set; }

        [DataMember (Name = "oracle", EmitDefaultValue = false)]
        public OracleComponents OracleComponents { get; set; }
    }
}
