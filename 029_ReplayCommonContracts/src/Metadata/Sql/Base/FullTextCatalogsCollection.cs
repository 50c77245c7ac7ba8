/*
 * Serializable list of FullTextCatalog entries, each written as a fullTextCatalog item.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    [CollectionDataContract(Name = "fullTextCatalogs", ItemName = "fullTextCatalog", Namespace = Constants.ManagementApiContractNamespace)]
    public class FullTextCatalogsCollection : Collection<FullTextCatalog>
    {
    }
}
