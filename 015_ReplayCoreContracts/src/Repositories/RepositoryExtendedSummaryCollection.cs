/*
 * Holds a collection of extended repository summaries in the shared management API namespace, with
 * each item serialized as repositoryExtendedSummaryInfo inside repositoryExtendedSummaries.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories
{
    [CollectionDataContract(Name = "repositoryExtendedSummaries", ItemName = "repositoryExtendedSummaryInfo", Namespace = "http://ralridor.com/management/api/2010/05")]        
    public class RepositoryExtendedSummaryCollection : System.Collections.ObjectModel.Collection<RepositoryExtendedSummaryInfo>
    {
        public RepositoryExtendedSummaryCollection()
        {
        }
    }
}
