using System.Linq;
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    /// <summary>
    /// Metadata represent information about the Oracle installation in a specified environment.
    /// </summary>
    [DataContract(Name = "oracleServerMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OracleMetadata
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public OracleMetadata()
        {
            // Deserialization does not run this constructor, so Homes can still be null on a
            // received object when the homes element is absent.
            Homes = new OracleHomeCollection();
        }

        /// <summary>
        /// Gets or sets if we found any Oracle homes, which realy means that an installation was found.
        /// </summary>
        [DataMember(Name="homes", Order = 1)]
        public OracleHomeCollection Homes { get; set; }

        /// <summary>
        /// Gets or sets any exceptions encountered while trying to retrieve compilation of oracle metadata.
        /// </summary>
        [DataMember(Name="metadataError", Order = 2)]
        public ServerError MetadataError { get; set; }

        /// <summary>
        /// Health status of Oracle instances.
        /// </summary>
        [DataMember(Name="healthStatus", Order = 3)]
        public Replay.Common.Contracts.Metadata.Oracle.Enums.OracleHealthStatus HealthStatus { get; set; }

        /// <summary>
        /// Checks if Oracle is installed based on built metadata.
        /// </summary>
        public bool IsOracleServerInstalled => Homes != null && Homes.Any();

        public static bool operator ==(OracleMetadata oracleMetadataLeft,
            OracleMetadata oracleMetadataRight)
        {
            if (ReferenceEquals(oracleMetadataLeft, null) && ReferenceEquals(oracleMetadataRight, null))
            {
                return true;
            }

            if (ReferenceEquals(oracleMetadataLeft, null) || ReferenceEquals(oracleMetadataRight, null))
            {
                return false;
            }

            // Different hashes prove inequality. Equal hashes do not, so matching hashes fall
            // through to the element-wise Homes comparison.
            if (oracleMetadataLeft.GetHashCode() != oracleMetadataRight.GetHashCode())
            {
                return false;
            }

            // if any pieces of metadata are different, then there are still updated (not a match)
            return (oracleMetadataLeft.Homes ?? new OracleHomeCollection())
                .SequenceEqual(oracleMetadataRight.Homes ?? new OracleHomeCollection());
        }

        public static bool operator !=(OracleMetadata oracleMetadataLeft,
            OracleMetadata oracleMetadataRight)
        {
            return !(oracleMetadataLeft == oracleMetadataRight);
        }

        public override bool Equals(object obj)
        {
            return this == obj as OracleMetadata;
        }

        public override int GetHashCode()
        {
            int hash = IsOracleServerInstalled.GetHashCode();
            // A null Homes counts as empty here. XOR makes the hash independent of home order, but ==
            // also needs the homes in the same order, because SequenceEqual compares position by
            // position.
            foreach (var item in (Homes ?? new OracleHomeCollection()).OrderBy(x => x.Name))
            {
                hash = hash ^ item.GetHashCode();
            }

            // MetadataError affects equality only through this hash; == never compares it
            // directly.
            if (MetadataError != null)
            {
                hash = hash ^ MetadataError.GetHashCode();
            }

            return hash;
        }
    }
}
