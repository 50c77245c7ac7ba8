using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.BootCdBuilder.Jobs
{
    /// <summary>
    /// Represents a request to build the final ISO image.
    /// </summary>
    [DataContract(Name = "createIsoJobRequest")]
    public class CreateIsoJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets full path to OSCDIMG tool.
        /// </summary>
        [DataMember(Name = "oscdimgToolPath")]
        public string OscdimgToolPath { get; set; }

        /// <summary>
        /// Gets or sets full path to binary sector with boot code.
        /// </summary>
        [DataMember(Name = "bootSectorDataPath")]
        public string BootSectorDataPath { get; set; }

        /// <summary>
        /// Gets or sets full path to binary sector with UEFI boot code.
        /// </summary>
        [DataMember(Name = "uefiBootSectorDataPath")]
        public string UefiBootSectorDataPath { get; set; }

        /// <summary>
        /// Gets or sets full path to the source directory.
        /// </summary>
        [DataMember(Name = "sourceDirectory")]
        public string SourceDirectory { get; set; }

        /// <summary>
        /// Gets or sets full path to ISO file to build.
        /// </summary>
        [DataMember(Name = "destinationIso")]
        public string DestinationIso { get; set; }

        /// <summary>
        /// Gets or sets summary.
        /// </summary>
        [DataMember(Name = "summary")]
        public string Summary { get; set; }
    }
}
