/*
 * Extends InstanceBase with one instance's credentials and database list, and separates user
 * databases from system ones. NonSystemDatabases filters Databases, and HasSystemDatabasesOnly
 * checks whether that filter yields nothing.
 */
namespace Replay.Agent.Contracts.Sql
{
    using System.Linq;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;
    using Replay.Common.Contracts.Metadata.Sql;
    using Replay.Common.Contracts.Metadata.Sql.Base;

    [DataContract(Name = "instanceInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class InstanceInfo : InstanceBase
    {
        #region Constructors

        public InstanceInfo()
        {
            this.Databases = new DatabaseCollection();
        }

        #endregion

        #region Instance properties

        [DataMember(Name = "instanceCredentials", IsRequired = false)]
        public InstanceCredentials InstanceCredentials { get; set; }

        [DataMember(Name = "databases")]
        public DatabaseCollection Databases { get; private set; }

        #endregion

        #region IReplayInstanceInfo

        public bool HasSystemDatabasesOnly
        {
            get
            {
                // Any stops at the first match, so the filter runs only until one user database is
                // found. An empty Databases gives true.
                return !NonSystemDatabases().Any();
            }
        }

        #endregion

        #region Helper Methods

        public System.Collections.Generic.IEnumerable<Database> NonSystemDatabases()
        {
            // This is a deferred query that reads Databases each time it is enumerated. A database
            // is dropped if it is flagged as system, if its name is in the known system names, or
            // if IsPolyBaseDatabase is true for this instance.
            return from db in Databases
                where !db.IsSystemDatabase &&
                      !Constants.MssqlSystemDatabasesNames.Contains(db.Name) &&
                      !db.IsPolyBaseDatabase(this)
                select db;
        }

        #endregion
    }
}
