/*
 * Serializable list of Role entries, each written as a role item.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    [CollectionDataContract(Name = "roles", ItemName = "role", Namespace = Constants.ManagementApiContractNamespace)]
    public class RolesCollection : Collection<Role>
    {
    }
}
