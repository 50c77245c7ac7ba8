using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.BootCdBuilder.Jobs
{
    /// <summary>
    /// Represents a request to pack the WIM image
    /// </summary>
    [DataContract(Name = "packWimImageJobRequest")]
    public class PackWimImageJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets the full path to IMAGEX tool used for packing.
        /// </summary>
        [DataMember(Name = "imagexToolPath")]
        public string ImagexToolPath { get; set; }

        /// <summary>
        /// Gets or sets full path to source directory which need to be packed.
        /// </summary>
        [DataMember(Name = "sourceDirectory")]
        public string SourceDirectory { get; set; }

        /// <summary>
        /// Gets or sets full path to file of destination WIM image. 
        /// </summary>
        [DataMember(Name = "destinationWim")]
        public string DestinationWim { get; set; }

        /// <summary>
        /// Gets or sets the name in resulting WIM image.
        /// </summary>
        [DataMember(Name = "imageName")]
        public string ImageName { get; set; }

        /// <summary>
        /// Gets or sets summary.
        /// </summary>
        [DataMember(Name = "summary")]
        public string Summary { get; set; }
    }
}
