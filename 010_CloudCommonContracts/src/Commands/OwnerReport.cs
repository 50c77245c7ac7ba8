/*
 * A serializable pair of an owner's identifier and display name, both kept as strings.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.Commands
{
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class OwnerReport
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string DisplayName { get; set; }
    }
}
