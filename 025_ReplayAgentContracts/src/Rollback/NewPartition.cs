namespace Replay.Agent.Contracts.Rollback
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Describes a partition that has been created.
    /// </summary>
    [DataContract(Name = "newPartition", Namespace = "http://vendor.example/management/api/2010/05")]
    public class NewPartition
    {
        /// <summary>
        /// Gets or sets the target volume.
        /// </summary>
        ///
        /// <value>
        /// The name of the target volume.
        /// </value>
        [DataMember(Name = "targetVolume")]
        public string TargetVolumeName { get; set; }

        /// <summary>
        /// Gets or sets the identifier for the source volume.
        /// </summary>
        ///
        /// <value>
        /// The source volume identifier.
        /// </value>
        [DataMember(Name = "sourceVolume")]
        public string SourceVolumeId { get; set; }
    }
}
