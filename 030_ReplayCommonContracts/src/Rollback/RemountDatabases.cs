/*
 * Request listing an Exchange server, SQL instances and Oracle instances whose databases are to be
 * remounted. HasRemountWork reports whether the request contains anything to do.
 */
using System.Linq;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Oracle;

namespace Replay.Common.Contracts.Rollback
{
    [DataContract(Name = "remountDatabases",
                  Namespace = "http://backup.example/management/api/2010/05")]
    public class RemountDatabases
    {
        public RemountDatabases()
        {
            SqlInstances    = new SqlInstancesCollection();
            OracleInstances = new OracleInstanceMetadataCredentialsCollection();
        }

        [DataMember(Name = "exchangeServer")]
        public ExchangeServer ExchangeServer { get; set; }

        [DataMember(Name = "sqlInstances")]
        public SqlInstancesCollection SqlInstances { get; private set; }

        [DataMember(Name = "oracleInstances")]
        public OracleInstanceMetadataCredentialsCollection OracleInstances { get; private set; }

        public bool HasRemountWork
        {
            get
            {
                // Exchange counts only when at least one mail store exists, either directly on the
                // server or inside any storage group. SQL and Oracle count by instance, so one
                // SqlInstance with an empty Databases list still returns true.
                if (ExchangeServer != null &&
                    (ExchangeServer.MailStores.Any() ||
                     ExchangeServer.StorageGroups.SelectMany(x => x.MailStores).Any()))
                    return true;
                if (SqlInstances.Count > 0)
                    return true;
                return OracleInstances.Count > 0;
            }
        }
    }
}
