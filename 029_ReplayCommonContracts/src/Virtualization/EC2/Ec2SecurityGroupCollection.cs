namespace Replay.Common.Contracts.Virtualization.EC2
{
    #region

    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    #endregion

    /// <summary>
    /// Represents a collection of security groups used in the EC2 Virtualization.
    /// </summary>
    [CollectionDataContract(Name = "securityGroupCollection", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class Ec2SecurityGroupCollection : Collection<Ec2SecurityGroup>
    {
    }
}
