/*
 * Data contract for one SQL instance holding its databases, credentials and cluster flag, plus a
 * list type. InstanceName is a view onto the credentials, not a member of its own.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Exceptions;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Sql;

namespace Replay.Common.Contracts.Rollback
{
    [DataContract(Name = "sqlInstance",
                  Namespace = "http://backup.example/management/api/2010/05")]
    public class SqlInstance
    {
        public SqlInstance()
        {
            Databases = new SqlDatabasesCollection();
        }

        [DataMember(Name = "databases")]
        public SqlDatabasesCollection Databases { get; private set; }

        [DataMember(Name = "credentials")]
        public InstanceCredentials Credentials { get; set; }

        [DataMember(Name = "isClustered")]
        public bool IsClustered { get; set; }

        /// <summary>
        /// Not a DataMember; the name travels inside Credentials. Reading returns an empty string
        /// while Credentials is null, and setting creates Credentials on demand. So new
        /// SqlInstance().InstanceName is empty, and after a name is assigned, Credentials is no
        /// longer null.
        /// </summary>
        public string InstanceName
        {
            get { return (Credentials == null) ? string.Empty : Credentials.InstanceName; }
            set
            {
                if (Credentials == null)
                    Credentials = new InstanceCredentials();
                Credentials.InstanceName = value;
            }
        }
    }

    [System.Runtime.Serialization.CollectionDataContract(Name = "sqlInstancesCollection",
                                       ItemName = "sqlInstance",
                                       Namespace = "http://backup.example/management/api/2010/05")]
    public class SqlInstancesCollection : System.Collections.ObjectModel.Collection<SqlInstance>
    {
    }
}
