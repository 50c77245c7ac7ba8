/*
 * Short form of an Oracle instance: name, running flags, version and install volume.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [DataContract(Name = "oracleInstanceSummary", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleInstanceSummary
    {
        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }

        [DataMember(Name = "isRunning", Order = 2)]
        public bool IsRunning { get; set; }

        /// <summary>
        /// The wire name is isVssWriterRunning, not the isVssWriterServiceRunning that
        /// OracleInstance uses, even though the property names match.
        /// </summary>
        [DataMember(Name = "isVssWriterRunning", Order = 3)]
        public bool IsVssWriterServiceRunning { get; set; }

        [DataMember(Name = "version", Order = 4)]
        public string Version { get; set; }

        [DataMember(Name = "installVolume", Order = 5)]
        public Storage.VolumeName InstallVolume { get; set; }
    }
}
