namespace Replay.Core.Contracts.Rollback
{
    using System.Runtime.Serialization;

    using Common.Contracts.Metadata.Storage;

    /// <summary>
    /// Child rollback of one volume, identified by VolumeName.
    /// </summary>
    [DataContract(Name = "volumeRollbackJobRequest")]
    public class VolumeRollbackJobRequest : ChildRollbackJobRequest
    {
        /// <summary>
        /// Gets or sets the volume name in the use case when the volume is being rolled back.
        /// </summary>
        public VolumeName VolumeName { get; set; }
    }
}
