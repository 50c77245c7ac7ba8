using System.Threading.Tasks;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    /// <summary>
    /// Represents an entry point for the functionality related to Oracle server management
    /// </summary>
    public interface IOracleMetadataService
    {
        /// <summary>
        /// Gets the metadata describing Oracle
        /// </summary>
        /// <returns>Oracle metadata</returns>
        OracleMetadata GetOracleMetadata(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Gets the summary metadata describing Oracle
        /// </summary>
        /// <returns>Oracle summary metadata</returns>
        OracleSummaryMetadata GetOracleSummaryMetadata(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Gets the metadata describing Oracle
        /// </summary>
        /// <returns>Oracle metadata</returns>
        Task<OracleMetadata> GetOracleMetadataAsync(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Gets the summary metadata describing Oracle
        /// </summary>
        /// <returns>Oracle summary metadata</returns>
        Task<OracleSummaryMetadata> GetOracleSummaryMetadataAsync(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Verifies whether credentials for instance are valid
        /// </summary>
        /// <param name="instanceCredentials">Instance credentials to verify</param>
        /// <returns>Information about whether credentials are valid</returns>
        bool VerifyInstanceCredentials(InstanceCredentials instanceCredentials);

        /// <summary>
        /// Gets the TNS names
        /// </summary>
        /// <param name="oracleHomeName">Oracle home name</param>
        /// <returns>TNS names</returns>
        StringCollection GetTnsNames(string oracleHomeName);
    }
}
