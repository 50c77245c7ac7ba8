using System.Collections.Generic;
using System.Threading.Tasks;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Common.Contracts.Metadata.Sql
{
    /// <summary>
    /// Represents an entry point for the functionality related to MS SQL server management
    /// </summary>
    public interface ISqlMetadataService : IConfigurableService<SqlMetadataConfiguration>
    {
        /// <summary>
        /// Gets the metadata describing MS SQL
        /// </summary>
        /// <param name="metadataCredentials">Current user context</param>
        /// <param name="sqlClusterMetadata">Sql cluster information (null if it doesn't belong to any cluster)</param>
        /// <returns>Sql metadata</returns>
        SqlMetadata GetSqlMetadata(MetadataCredentials metadataCredentials, SqlClusterMetadata sqlClusterMetadata);

        /// <summary>
        /// Gets the metadata describing MS SQL
        /// </summary>
        /// <param name="metadataCredentials">Current user context</param>
        /// <param name="sqlClusterMetadata">Sql cluster information (null if it doesn't belong to any cluster)</param>
        /// <returns>Sql metadata</returns>
        Task<SqlMetadata> GetSqlMetadataAsync(MetadataCredentials metadataCredentials, SqlClusterMetadata sqlClusterMetadata);

        /// <summary>
        /// Gets the summary metadata describing MS SQL
        /// </summary>
        /// <returns>Sql summary metadata</returns>
        SqlSummaryMetadata GetSqlSummaryMetadata();

        /// <summary>
        /// Gets the summary metadata describing MS SQL
        /// </summary>
        /// <returns>Sql summary metadata</returns>
        Task<SqlSummaryMetadata> GetSqlSummaryMetadataAsync();

        /// <summary>
        /// Gets the metadata describing MS VIRTUAL SQL
        /// </summary>
        /// <param name="instancesCredentials">Source host instances credentialss</param>
        /// <returns>Sql metadata</returns>
        SqlMetadata GetVirtualSqlMetadata(IEnumerable<VirtualInstanceCredentials> instancesCredentials);
    }
}
