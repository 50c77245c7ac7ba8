namespace Replay.Agent.Contracts.Rollback
{
    # region using

    using System.Runtime.Serialization;
    using Replay.Common.Contracts.Metadata.Storage;

    #endregion

    /// <summary>
    ///     Describes the volume rollback status
    /// </summary>
    [DataContract(Name = "volumeRollbackStatus", Namespace = "http://vendor.example/management/api/2010/05")]
    public class VolumeRollbackStatus : ChildRollbackStatus
    {
        /// <summary>
        /// Gets or sets the volume.
        /// </summary>
        ///
        /// <value>
        /// The name of the volume.
        /// </value>
        [DataMember(Name = "volume")]
        public VolumeName Volume { get; set; }

        /// <summary>
        /// Gets or sets the name of the source volume.
        /// </summary>
        ///
        /// <value>
        /// The name of the source volume.
        /// </value>
        [DataMember(Name = "sourceVolumeName")]
        public string SourceVolumeName { get; set; }
    }
}
