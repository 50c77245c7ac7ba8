namespace Replay.Agent.Contracts.Rollback
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines a response object for partitions created.
    /// </summary>
    [DataContract(Name = "createPartition", Namespace = "http://vendor.example/management/api/2010/05")]
    public class PartitionResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PartitionResponse"/> class.
        /// </summary>
        public PartitionResponse()
        {
            // The result list starts empty. A response with no created partitions enumerates as
            // zero items instead of being null.
            this.NewPartitions = new Collection<NewPartition>();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the new partitions.
        /// </summary>
        ///
        /// <value>
        /// The new partitions.
        /// </value>
        [DataMember(Name = "new")]
        public ICollection<NewPartition> NewPartitions { get; set; }

        #endregion
    }
}
