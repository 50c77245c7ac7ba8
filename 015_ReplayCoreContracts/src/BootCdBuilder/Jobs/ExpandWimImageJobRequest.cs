using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.BootCdBuilder.Jobs
{
    /// <summary>
    /// Represents a request to expand the WIM image.
    /// </summary>
    [DataContract(Name = "expandWimImageJobRequest")]
    public class ExpandWimImageJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets full path the IMAGEX tool.
        /// </summary>
        [DataMember(Name = "imagexTollPath")]
        public string ImagexToolPath { get; set; }

        /// <summary>
        /// Gets or sets full path to WIM file which need to be expanded.
        /// </summary>
        [DataMember(Name = "wimFilePath")]
        public string WimFilePath { get; set; }

        /// <summary>
        /// Gets or sets destination directory where to expand the WIM image.
        /// </summary>
        [DataMember(Name = "destinationDirectory")]
        public string DestinationDirectory { get; set; }

        /// <summary>
        /// Gets or sets summary.
        /// </summary>
        [DataMember(Name = "summary")]
        public string Summary { get; set; }
    }
}
