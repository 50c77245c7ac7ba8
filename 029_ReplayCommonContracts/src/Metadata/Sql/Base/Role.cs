/*
 * A database role, serialized under the role name with only its name member.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    [DataContract(Name = "role", Namespace = Constants.ManagementApiContractNamespace)]
    public class Role
    {
        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }
    }
}
