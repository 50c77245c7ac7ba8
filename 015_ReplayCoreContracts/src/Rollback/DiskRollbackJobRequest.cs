namespace Replay.Core.Contracts.Rollback
{
    using System.Runtime.Serialization;

    using Common.Contracts.Metadata.Storage;

    /// <summary>
    /// Child rollback of one whole disk, identified by DiskName.
    /// </summary>
    [DataContract(Name = "diskRollbackJobRequest")]
    public class DiskRollbackJobRequest : ChildRollbackJobRequest
    {
        /// <summary>
        /// Gets or sets the disk name.
        /// </summary>
        public DiskName DiskName { get; set; }
    }
}
