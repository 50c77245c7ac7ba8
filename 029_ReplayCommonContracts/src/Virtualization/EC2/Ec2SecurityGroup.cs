namespace Replay.Common.Contracts.Virtualization.EC2
{
    #region

    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    #endregion

    /// <summary>
    /// Represents a record about a security group in EC2 Virtualization.
    /// </summary>
    [DataContract(Name = "securityGroup", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class Ec2SecurityGroup
    {
        /// <summary>
        /// Gets or sets Id.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}
