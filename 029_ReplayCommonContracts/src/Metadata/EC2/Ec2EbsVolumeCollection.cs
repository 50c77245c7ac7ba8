/*
 * Serializable list of Ec2EbsVolume items, which Ec2Metadata exposes as its EbsVolumes member.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.EC2
{
  [CollectionDataContract(Name = "ec2ebsVolumeCollection", Namespace = "http://recovery.example/management/api/2010/05")]
  public class Ec2EbsVolumeCollection : Collection<Ec2EbsVolume>
  {
  }
}
