using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    /// <summary>
    /// Metadata represent information about the Oracle installation in a specified environment.
    /// </summary>
    [DataContract(Name = "oracleServerMetadataExtended", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OracleMetadataExtended
    {
        /// <summary>
        /// Metadata of the Oracle installation in the specified environment.
        /// </summary>
        [DataMember(Name = "oracleMetadata")]
        public OracleMetadata OracleMetadata { get; set; }

        /// <summary>
        /// Is the Oracle Vss writer excluded (true, false).
        /// </summary>
        [DataMember(Name = "isOracleVssWriterExcluded")]
        public bool IsOracleVssWriterExcluded { get; set; }
    }
}
