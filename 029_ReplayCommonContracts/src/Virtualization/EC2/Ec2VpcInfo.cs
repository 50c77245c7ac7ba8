namespace Replay.Common.Contracts.Virtualization.EC2
{
    #region

    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    #endregion

    /// <summary>
    /// Represents a record about Vpc in EC2 Virtualization.
    /// </summary>
    [DataContract(Name = "vpcInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class Ec2VpcInfo
    {
        #region Constructors

        /// <summary>
        /// SecurityGroups starts empty so callers can add to it directly, but it may be null after
        /// deserializing input that leaves it out.
        /// </summary>
        public Ec2VpcInfo()
        {
            SecurityGroups = new Ec2SecurityGroupCollection();
        }

        #endregion

        #region Public Properties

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

        /// <summary>
        /// Gets or sets security groups.
        /// </summary>
        [DataMember(Name = "securityGroups")]
        public Ec2SecurityGroupCollection SecurityGroups { get; set; }

        #endregion
    }
}
