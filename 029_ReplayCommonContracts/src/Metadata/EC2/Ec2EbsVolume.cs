/*
 * Data contract naming one EBS volume; Ec2EbsVolumeCollection holds these for Ec2Metadata.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.EC2
{
  [DataContract(Name = "ec2ebsVolume", Namespace = "http://recovery.example/management/api/2010/05")]
  public class Ec2EbsVolume
  {
    [DataMember(Name = "name", Order = 1)]
    public string Name { get; set; }
  }
}
