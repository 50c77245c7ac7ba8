/*
 * Serializable list of security groups, shared by Ec2Metadata and Ec2VpcInfo for their
 * SecurityGroupIds members.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.EC2
{
  [CollectionDataContract(Name = "ec2SecurityGroupCollection", Namespace = "http://recovery.example/management/api/2010/05")]
  public class Ec2SecurityGroupCollection : Collection<Ec2SecurityGroup>
  {
  }
}
