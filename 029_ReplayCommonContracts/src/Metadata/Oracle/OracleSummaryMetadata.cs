using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    /// <summary>
    /// Summary Metadata represent a subset of the information about the Oracle installation in a specified environment for comparison.
    /// </summary>
    [DataContract(Name = "oracleSummaryMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OracleSummaryMetadata
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public OracleSummaryMetadata()
        {
            // An empty collection keeps IsOracleServerInstalled false until a home is added.
            // Deserialization skips this constructor, so a missing homes element leaves Homes
            // null, which that property also treats as not installed.
            Homes = new OracleHomeSummaryCollection();
        }

        /// <summary>
        /// Gets or sets if we found any Oracle homes, which realy means that an installation was found.
        /// </summary>
        [DataMember(Name="homes", Order = 1)]
        public OracleHomeSummaryCollection Homes { get; set; }

        /// <summary>
        /// Checks if Oracle is installed based on built metadata.
        /// </summary>
        public bool IsOracleServerInstalled => Homes != null && Homes.Any();
    }
}
