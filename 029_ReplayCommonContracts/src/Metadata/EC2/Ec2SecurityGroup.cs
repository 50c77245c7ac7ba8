/*
 * Data contract carrying one security group id, used as the item type of
 * Ec2SecurityGroupCollection.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.EC2
{
  [DataContract(Name = "ec2SecurityGroup", Namespace = "http://recovery.example/management/api/2010/05")]
  public class Ec2SecurityGroup
  {
    [DataMember(Name = "id", Order = 1)]
    public string Id { get; set; }
  }
}
