/*
 * Returns an IWmi for a SQL connection and reconnects only when asked to; ClearCache resets what
 * the provider holds.
 */
namespace Replay.Common.Contracts.Sql
{
    using Replay.Common.Contracts.WmiApi;

    public interface IWmiSqlServerProvider
    {
        IWmi GetWmiObject(ConnectionInfo connectionInfo, bool reestablishWmiConnection = false);

        void ClearCache();
    }
}
