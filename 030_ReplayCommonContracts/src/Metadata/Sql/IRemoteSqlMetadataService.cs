using System.Collections.Generic;
using System.Threading.Tasks;

namespace Replay.Common.Contracts.Metadata.Sql
{
    /// <summary>
    /// Represents an entry point for the functionality related to MS SQL server management on remote host
    /// </summary>
    public interface IRemoteSqlMetadataService
    {
        /// <summary>
        /// Gets the metadata describing MS SQL
        /// </summary>
        /// <param name="host">Host name (IP address or DNS name)</param>
        /// <param name="metadataCredentials">Current user context</param>
        /// <param name="sqlClusterMetadata">Sql cluster information (null if it doesn't belong to any cluster)</param>
        /// <returns>Sql metadata</returns>
        SqlMetadata GetSqlMetadata(string host, MetadataCredentials metadataCredentials, SqlClusterMetadata sqlClusterMetadata);

        /// <summary>
        /// Gets the metadata describing MS SQL
        /// </summary>
        /// <param name="host">Host name (IP address or DNS name)</param>
        /// <param name="metadataCredentials">Current user context</param>
        /// <param name="sqlClusterMetadata">Sql cluster information (null if it doesn't belong to any cluster)</param>
        /// <returns>Sql metadata</returns>
        Task<SqlMetadata> GetSqlMetadataAsync(string host, MetadataCredentials metadataCredentials, SqlClusterMetadata sqlClusterMetadata);

        /// <summary>
        /// Gets the summary metadata describing MS SQL
        /// </summary>
        /// <param name="host">Host name (IP address or DNS name)</param>
        /// <returns>Sql summary metadata</returns>
        SqlSummaryMetadata GetSqlSummaryMetadata(string host);

        /// <summary>
        /// Gets the summary metadata describing MS SQL
        /// </summary>
        /// <param name="host">Host name (IP address or DNS name)</param>
        /// <returns>Sql summary metadata</returns>
        Task<SqlSummaryMetadata> GetSqlSummaryMetadataAsync(string host);

        /// <summary>
        /// Gets the metadata describing MS VIRTUAL SQL
        /// </summary>
        /// <param name="host">Replica host name</param>
        /// <param name="instancesCredentials">Source host instances credentialss</param>
        /// <returns>Sql metadata</returns>
        SqlMetadata GetVirtualSqlMetadata(string host, IEnumerable<VirtualInstanceCredentials> instancesCredentials);

        /// <summary>
        /// Tests connection to SQL instance
        /// </summary>
        /// <param name="host">Host name (IP address or DNS name)</param>
        /// <param name="instanceName">Instance name</param>
        /// <param name="metadataCredentials">Current user context</param>
        /// <param name="sqlClusterMetadata">Sql cluster information (null if it doesn't belong to any cluster)</param>
        void TestSqlConnection(string host, string instanceName, MetadataCredentials metadataCredentials, SqlClusterMetadata sqlClusterMetadata);
    }
}
