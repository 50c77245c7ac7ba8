using System.Linq;
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Common.Contracts.Metadata.Exchange
{
    /// <summary>
    /// ExchangeClusterMetadataInfo represents a subset of information about a cluster.
    /// </summary>
    [DataContract(Name = "exchangeClusterMetadataInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ExchangeDatabaseAvailabilityGroup : ExchangeServer
    {
        public ExchangeDatabaseAvailabilityGroup()
        {
            ExchangeServers = new ExchangeServerCollection();
        }

        /// <summary>
        /// A space for potential server error information if the metadata could not grab this information.
        /// </summary>
        [DataMember(Name = "errorDetails", EmitDefaultValue = false, Order = 1)]
        public ServerError ErrorDetails { get; set; }

        /// <summary>
        /// The file share witness (if any) for the DAG.
        /// </summary>
        [DataMember(Name = "fileShareWitness", Order = 2)]
        public string FileShareWitness { get; set; }

        /// <summary>
        /// The directory for the File Share Witness (if any) for the DAG.
        /// </summary>
        [DataMember(Name = "fileShareWitnessDirectory", Order = 3)]
        public string FileShareWitnessDirectory { get; set; }

        /// <summary>
        /// A collection of Exchange servers.
        /// </summary>
        [DataMember(Name = "exchangeServers", Order = 4)]
        public ExchangeServerCollection ExchangeServers { get; set; }

        /// <summary>
        /// Gets a mail store that are in fact unique.  For 2010 Clusters (DAG), this will be only the nodes where the are active.  For 
        /// 2013 DAGs, this will not include mail stores that are seeding (in an intermediate state).
        /// </summary>
        public override MailStoreCollection MailStores
        {
            // Built fresh on each read, so adding to or removing from the result changes no
            // server's stores.
            get
            {
                MailStoreCollection mailStoresToReturn = new MailStoreCollection();
                // ExchangeServers and each server's MailStores must be non-null. Each ObjectGuid
                // across servers is kept once, with one store each. A store held by a single server
                // is kept too. Example: servers A with g1 and g2, and B with g1, yield two entries,
                // g1 and g2.
                var mailStoreGroups = ExchangeServers.SelectMany(x => x.MailStores)
                                       // group mail stores by guid since the same store mounted across multiple servers (i.e. seeding) 
                                       // would cause duplicates
                                       .GroupBy(mailStore => mailStore.ObjectGuid)
                                       // every group with at least one store is kept once, whether shared or not
                                       .Where(mailStoreGroup => mailStoreGroup.Count() > 0);

                // for each group, always use the first one since all are the same storage in this scenario
                foreach (var mailStoreGroup in mailStoreGroups)
                {
                    // only one sequence/witness will be in memory...
                    mailStoresToReturn.Add(mailStoreGroup.First());
                }

                // With no servers, or no mail stores on any server, the result is an empty
                // collection.
                return mailStoresToReturn;
            }
        }

        /// <summary>
        /// Checks if this instance represents cluster (no errors found).
        /// </summary>
        public bool HasCluster => ErrorDetails == null && !string.IsNullOrEmpty(DisplayName);
    }
}
