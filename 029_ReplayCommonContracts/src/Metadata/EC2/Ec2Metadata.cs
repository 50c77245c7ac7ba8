/*
 * Data contract gathering an EC2 instance's identity, placement, image, type, user data, VPC
 * details, attached EBS volumes, security groups and key pair into one serializable object.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.EC2
{
  [DataContract(Name = "ec2Metadata", Namespace = "http://recovery.example/management/api/2010/05")]
  public class Ec2Metadata
  {
    [DataMember(Name = "instanceId", Order = 1)]
    public string InstanceId { get; set; }

    [DataMember(Name = "zone", Order = 2)]
    public string Zone { get; set; }

    [DataMember(Name = "region", Order = 3)]
    public EC2Region Region { get; set; }

    [DataMember(Name = "regionDescription", Order = 4)]
    public string RegionDescription { get; set; }

    [DataMember(Name = "amiId", Order = 5)]
    public string AmiId { get; set; }

    [DataMember(Name = "instanceType", Order = 6)]
    public string InstanceType { get; set; }

    /// <summary>
    /// Because this is a byte array, DataContractSerializer writes it as base64 text.
    /// </summary>
    [DataMember(Name = "userData", Order = 7)]
    public byte[] UserData { get; set; }

    [DataMember(Name = "vpcInfo", Order = 8)]
    public Ec2VpcInfo VpcInfo { get; set; }

    /// <summary>
    /// The serializer runs no constructor, so the collections and VpcInfo stay null when their
    /// elements are absent on deserialization; check for null before iterating.
    /// </summary>
    [DataMember(Name = "ebsVolumesCollection", Order = 9)]
    public Ec2EbsVolumeCollection EbsVolumes { get; set; }

    /// <summary>
    /// Separate from VpcInfo.SecurityGroupIds; nothing here keeps the two lists in step.
    /// </summary>
    [DataMember(Name = "securityGroupIds", Order = 10)]
    public Ec2SecurityGroupCollection SecurityGroupIds { get; set; }

    [DataMember(Name = "keyPairName", Order = 11)]
    public string KeyPairName { get; set; }

    [DataMember(Name = "encodedPublicKey", Order = 12)]
    public string EncodedPublicKey { get; set; }
  }
}
