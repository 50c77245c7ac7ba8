/*
 * Data contract describing the VPC and subnet an EC2 instance sits in, with both CIDR blocks held
 * as text and the security groups tied to that network.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.EC2
{
  [DataContract(Name = "ec2vpcInfo", Namespace = "http://recovery.example/management/api/2010/05")]
  public class Ec2VpcInfo
  {
    [DataMember(Name = "vpcId", Order = 1)]
    public string VpcId { get; set; }

    [DataMember(Name = "subnetId", Order = 2)]
    public string SubnetId { get; set; }

    /// <summary>
    /// The CIDR blocks stay as strings; nothing here parses or validates them.
    /// </summary>
    [DataMember(Name = "subnetCidrBlock", Order = 3)]
    public string SubnetCidrBlock { get; set; }

    [DataMember(Name = "vpcCidrBlock", Order = 4)]
    public string VpcCidrBlock { get; set; }

    [DataMember(Name = "securityGroupIds", Order = 5)]
    public Ec2SecurityGroupCollection SecurityGroupIds { get; set; }
  }
}
