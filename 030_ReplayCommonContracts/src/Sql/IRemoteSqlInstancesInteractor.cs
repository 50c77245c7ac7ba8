/*
 * Returns summaries of the supported SQL instances on a remote host, reached with the given user
 * name and password.
 */
namespace Replay.Common.Contracts.Sql
{
    using System.Collections.Generic;

    using Replay.Common.Contracts.Metadata.Sql;

    public interface IRemoteSqlInstancesInteractor
    {
        IEnumerable<InstanceSummary> GetSupportedInstancesSummaryInfo(string host, string userName, string password);
    }
}
