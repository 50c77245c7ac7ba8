using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.BootCdBuilder.Jobs
{
    /// <summary>
    /// Represents a request to add custom drivers into WIM image.
    /// </summary>
    [DataContract(Name = "addCustomDriversJobRequest")]
    public class AddCustomDriversJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets full path to the PEIMAGE tool.
        /// </summary>
        [DataMember(Name = "peImageToolPath")]
        public string PeImageToolPath { get; set; }

        /// <summary>
        /// Gets or sets full path to file of the WIM image.
        /// </summary>
        [DataMember(Name = "wimPath")]
        public string WimPath { get; set; }

        /// <summary>
        /// Gets or sets collection of full paths to files of drivers to add.
        /// </summary>
        [DataMember(Name = "ingPaths")]
        public IEnumerable<string> InfPaths { get; set; }

        /// <summary>
        /// Gets or sets value specifying the type of related Windows PE bitness.
        /// </summary>
        [DataMember(Name = "windowsPeType")]
        public WindowsPeType WindowsPeType { get; set; }

        /// <summary>
        /// Gets or sets summary.
        /// </summary>
        [DataMember(Name = "summary")]
        public string Summary { get; set; }
    }
}
