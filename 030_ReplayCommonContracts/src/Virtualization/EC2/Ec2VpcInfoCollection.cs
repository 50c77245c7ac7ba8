namespace Replay.Common.Contracts.Virtualization.EC2
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// The collection of VPCs.
    /// </summary>
    [CollectionDataContract(Name = "vpcInfoCollection", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class Ec2VpcInfoCollection : Collection<Ec2VpcInfo>
    {
    }
}
