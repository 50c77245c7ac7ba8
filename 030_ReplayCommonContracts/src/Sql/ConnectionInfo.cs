/*
 * Holds the settings needed to reach a SQL instance: server and instance names, a user name and
 * password or Windows authentication, plus version and remoteness.
 */
using Replay.Common.Contracts.Metadata.Sql;

namespace Replay.Common.Contracts.Sql
{
    public class ConnectionInfo
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string InstanceName { get; set; }

        public string ServerName { get; set; }

        public bool UseWindowsAuthentication { get; set; }

        #region Not used on client side
        public SqlServerVersion Version { get; set; }

        public bool IsRemote { get; set; }
        #endregion
    }
}
