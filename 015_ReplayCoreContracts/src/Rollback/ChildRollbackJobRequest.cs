namespace Replay.Core.Contracts.Rollback
{
    using System;
    using System.Runtime.Serialization;

    using Agent.Contracts.Rollback;
    using Common.Contracts.Metadata.Storage;

    using BackgroundJobs;

    /// <summary>
    /// KnownType entries let the serializer handle the disk, volume and configuration subclasses; a
    /// new subclass must be added here.
    /// </summary>
    [KnownType(typeof(DiskRollbackJobRequest))]
    [KnownType(typeof(VolumeRollbackJobRequest))]
    [KnownType(typeof(ConfigurationRollbackJobRequest))]
    [DataContract(Name = "childRollbackJobRequest")]
    public class ChildRollbackJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets the name of the volume or disk being rolled
        /// back (for displaying purposes).
        /// </summary>
        public string SourceName { get; set; }

        /// <summary>
        /// Gets or sets the used capacity of the rollback source.
        /// </summary>
        public ulong UsedCapacity { get; set; }

        /// <summary>
        /// Gets or sets the rollback target information.
        /// </summary>
        public RollbackTarget Target { get; set; }        

        /// <summary>
        /// Gets or sets the delegate which updates the status of the rollback job.
        /// </summary>
        public Func<ChildRollbackStatus> UpdateStatusDelegate { get; set; }       
    }
}
