/*
 * Pairs one Oracle data file's metadata with the path where that file can be reached on a mounted
 * volume.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Metadata.Oracle;

namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    [DataContract(Name = "oracleDataFileToCheck", Namespace = XmlIds.SchemaNamespace)]
    public class OracleDataFileToCheck
    {
        [DataMember(Name = "dataFile")]
        public OracleDataFile DataFile { get; set; }

        [DataMember(Name = "pathOnMountedVolume")]
        public string PathOnMountedVolume { get; set; }
    }
}
