/*
 * A child job request that names one volume for export.
 */
using System.Runtime.Serialization;
using System.Threading;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Protection;

namespace Replay.Core.Contracts.Export
{
    [DataContract(Name = "volumeExportJobRequest")]
    public class VolumeExportJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "volumeName")]
        public VolumeName VolumeName { get; set; }
        /// <summary>
        /// This property has no DataMember, so it is never serialized, and a deserialized request
        /// holds CancellationToken.None, which never signals cancellation.
        /// </summary>
        public CancellationToken CancellationToken { get; set; }
    }
}
